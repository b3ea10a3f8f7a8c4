#!/usr/bin/env python3
"""Stand-in for the FlexNet Operations licence service (the real one cannot be had here).

An HTTP server on 127.0.0.1 that reads each SOAP request and refuses it with a SOAP fault naming
the operation, the entitlement, the state and the user that it was asked about. Like every
licence-server stand-in, it never hands out fulfillments.
Usage: flexnet_service.py PORT
"""
import base64
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import escape


def local(tag):
    return tag.rsplit("}", 1)[-1]


class Refuser(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        operation, fields = "(unreadable request)", {}
        try:
            envelope = ET.fromstring(body)
            call = next(child for element in envelope if local(element.tag) == "Body" for child in element)
            operation = local(call.tag)
            fields = {local(e.tag): (e.text or "") for e in call.iter()}
        except (ET.ParseError, StopIteration):
            pass
        action = self.headers.get("SOAPAction", "").strip('"').replace("/", ":").rsplit(":", 1)[-1]
        operation = action or operation
        user = "(none)"
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Basic "):
            user = base64.b64decode(auth[6:]).decode("utf-8", "replace").split(":", 1)[0]
        reason = "The licence service stand-in refuses %s for entitlement %s (state %s, user %s): it never hands out fulfillments." % (
            operation, fields.get("entitlementId", "(none)"), fields.get("state", "(none)"), user)
        fault = ('<?xml version="1.0" encoding="utf-8"?>'
                 '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body><soap:Fault>'
                 '<faultcode>soap:Client</faultcode><faultstring>%s</faultstring>'
                 '</soap:Fault></soap:Body></soap:Envelope>' % escape(reason)).encode()
        self.send_response(500)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(fault)))
        self.end_headers()
        self.wfile.write(fault)

    def log_message(self, format, *args):
        sys.stderr.write("flexnet stand-in: %s\n" % (format % args))


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Refuser).serve_forever()
