/*
 * Stand-in for the Win32 API and the Visual C++ 2008 runtime (msvcr90/msvcp90) that clm_win32's
 * managed half calls through P/Invoke, for Linux. Only the functions that the module's jobs call
 * are here; the other DllImport entry points resolve to nothing (or to the C library beside this
 * one) and are never called.
 *
 * The module was compiled for 32-bit Windows: containers keep their pointers in 32-bit ints. So
 * every object this library hands out lives below 2 GB, in one arena mapped at a fixed low address.
 * Layouts follow the module's offsets:
 *   std::string (28 bytes): +0 aux container, +4 16-byte buffer or pointer, +20 size, +24 capacity.
 *   std::ostringstream: +0 its stream buffer (an int), +4 that buffer: a std::string holding the text;
 *   the ostream, its ios and the ostringstream share one address.
 *   std::locale::facet: +0 vtable, +4 reference count.
 * SetLocalTime never changes this machine's clock: it reports the time it was asked to set.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <pthread.h>
#include <errno.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define ARENA_BASE ((uintptr_t)0x10000000)
#define ARENA_SIZE ((size_t)256 << 20)
#define SIZE_CLASSES 29

static pthread_mutex_t arena_lock = PTHREAD_MUTEX_INITIALIZER;
static char *arena, *arena_top;
static void *free_blocks[SIZE_CLASSES];

static void fail(const char *what)
{
    fprintf(stderr, "clmstub: %s\n", what);
    abort();
}

/* operator new: blocks of 2^k bytes (k >= 4) with an 8-byte header that keeps k; delete puts a
 * block back on the free list of its class. */
void *operatorNew(uint32_t size)
{
    int k = 4;
    uint32_t *block;

    while (((size_t)1 << k) < (size_t)size + 8)
        k++;
    if (k >= SIZE_CLASSES)
        return NULL;
    pthread_mutex_lock(&arena_lock);
    if (arena == NULL) {
        arena = mmap((void *)ARENA_BASE, ARENA_SIZE, PROT_READ | PROT_WRITE,
                     MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (arena == MAP_FAILED || (uintptr_t)arena != ARENA_BASE)
            fail("cannot map the arena below 2 GB");
        arena_top = arena;
    }
    if (free_blocks[k] != NULL) {
        block = free_blocks[k];
        free_blocks[k] = *(void **)(block + 2);
    } else if (arena_top + ((size_t)1 << k) <= arena + ARENA_SIZE) {
        block = (uint32_t *)arena_top;
        arena_top += (size_t)1 << k;
    } else {
        block = NULL;
    }
    pthread_mutex_unlock(&arena_lock);
    if (block == NULL)
        return NULL;
    block[0] = (uint32_t)k;
    return block + 2;
}

void operatorDelete(void *p)
{
    uint32_t *block;

    if (p == NULL)
        return;
    block = (uint32_t *)p - 2;
    pthread_mutex_lock(&arena_lock);
    *(void **)(block + 2) = free_blocks[block[0]];
    free_blocks[block[0]] = block;
    pthread_mutex_unlock(&arena_lock);
}

void _invalid_parameter_noinfo(void)
{
    fail("invalid parameter (a checked iterator or container was misused)");
}

int memmove_s(void *dest, uint32_t destSize, const void *src, uint32_t count)
{
    if (count == 0)
        return 0;
    if (dest == NULL || src == NULL || destSize < count)
        return EINVAL;
    memmove(dest, src, count);
    return 0;
}

int strcpy_s(char *dest, uint32_t destSize, const char *src)
{
    if (dest == NULL || src == NULL || destSize == 0)
        return EINVAL;
    if (strlen(src) >= destSize) {
        dest[0] = 0;
        return ERANGE;
    }
    strcpy(dest, src);
    return 0;
}

int strcat_s(char *dest, uint32_t destSize, const char *src)
{
    size_t used;

    if (dest == NULL || src == NULL || destSize == 0)
        return EINVAL;
    used = strnlen(dest, destSize);
    if (used == destSize || used + strlen(src) >= destSize) {
        dest[0] = 0;
        return ERANGE;
    }
    strcpy(dest + used, src);
    return 0;
}

/* std::string */
typedef struct {
    uint32_t aux;
    union {
        char buf[16];
        uint32_t ptr;
    } bx;
    uint32_t size;
    uint32_t res;
} std_string;

char *stringData(std_string *s)
{
    return s->res < 16 ? s->bx.buf : (char *)(uintptr_t)s->bx.ptr;
}

const char *stringCStr(std_string *s)
{
    return stringData(s);
}

uint32_t stringSize(std_string *s)
{
    return s->size;
}

int stringEmpty(std_string *s)
{
    return s->size == 0;
}

std_string *constructString(std_string *s)
{
    s->aux = 0;
    s->bx.buf[0] = 0;
    s->size = 0;
    s->res = 15;
    return s;
}

void destroyString(std_string *s)
{
    if (s->res >= 16)
        operatorDelete((void *)(uintptr_t)s->bx.ptr);
    constructString(s);
}

static void reserveBytes(std_string *s, uint32_t length)
{
    char *memory;
    uint32_t capacity;

    if (length <= s->res)
        return;
    capacity = length | 15;
    memory = operatorNew(capacity + 1);
    if (memory == NULL)
        fail("out of arena memory");
    memcpy(memory, stringData(s), s->size + 1);
    if (s->res >= 16)
        operatorDelete((void *)(uintptr_t)s->bx.ptr);
    s->bx.ptr = (uint32_t)(uintptr_t)memory;
    s->res = capacity;
}

static std_string *assignBytes(std_string *s, const char *text, uint32_t length)
{
    reserveBytes(s, length);
    memmove(stringData(s), text, length);
    s->size = length;
    stringData(s)[length] = 0;
    return s;
}

static std_string *appendBytes(std_string *s, const char *text, uint32_t length)
{
    reserveBytes(s, s->size + length);
    memcpy(stringData(s) + s->size, text, length);
    s->size += length;
    stringData(s)[s->size] = 0;
    return s;
}

std_string *assignString(std_string *s, const char *text)
{
    return assignBytes(s, text, (uint32_t)strlen(text));
}

std_string *assignStringCopy(std_string *s, std_string *other)
{
    return s == other ? s : assignBytes(s, stringData(other), other->size);
}

std_string *constructStringFromChars(std_string *s, const char *text)
{
    return assignString(constructString(s), text);
}

std_string *copyConstructString(std_string *s, std_string *other)
{
    return assignStringCopy(constructString(s), other);
}

void clearString(std_string *s)
{
    s->size = 0;
    stringData(s)[0] = 0;
}

int stringLess(std_string *left, std_string *right)
{
    uint32_t length = left->size < right->size ? left->size : right->size;
    int order = memcmp(stringData(left), stringData(right), length);

    return order < 0 || (order == 0 && left->size < right->size);
}

/* std::ostringstream, on a std::string */
typedef struct {
    uint32_t rdbuf;
    std_string text;
} std_ostringstream;

std_ostringstream *constructStringStream(std_ostringstream *stream, int mode, int unused)
{
    constructString(&stream->text);
    stream->rdbuf = (uint32_t)(uintptr_t)&stream->text;
    return stream;
}

void destroyStringStream(std_ostringstream *stream)
{
    destroyString(&stream->text);
    stream->rdbuf = 0;
}

std_string *stringStreamGet(std_ostringstream *stream, std_string *result)
{
    return copyConstructString(result, &stream->text);
}

std_string *streamBuffer(std_ostringstream *stream)
{
    return (std_string *)(uintptr_t)stream->rdbuf;
}

int bufferPutChars(std_string *buffer, const char *text, int count)
{
    appendBytes(buffer, text, (uint32_t)count);
    return count;
}

int bufferPutChar(std_string *buffer, char c)
{
    appendBytes(buffer, &c, 1);
    return (unsigned char)c;
}

std_ostringstream *flushStream(std_ostringstream *stream)
{
    return stream;
}

/* _Lockit */
static pthread_mutex_t lockits[8];
static pthread_once_t lockits_once = PTHREAD_ONCE_INIT;

static void makeLockits(void)
{
    pthread_mutexattr_t attributes;
    int i;

    pthread_mutexattr_init(&attributes);
    pthread_mutexattr_settype(&attributes, PTHREAD_MUTEX_RECURSIVE);
    for (i = 0; i < 8; i++)
        pthread_mutex_init(&lockits[i], &attributes);
}

void lockitEnter(int kind)
{
    pthread_once(&lockits_once, makeLockits);
    pthread_mutex_lock(&lockits[kind & 7]);
}

void lockitLeave(int kind)
{
    pthread_mutex_unlock(&lockits[kind & 7]);
}

/* EncodePointer/DecodePointer: XOR with a per-process cookie. */
static uintptr_t cookie;

static uintptr_t pointerCookie(void)
{
    if (cookie == 0) {
        FILE *random = fopen("/dev/urandom", "rb");
        if (random == NULL || fread(&cookie, sizeof cookie, 1, random) != 1)
            cookie = (uintptr_t)&cookie ^ (uintptr_t)0x5bd1e995;
        if (random != NULL)
            fclose(random);
        cookie |= 1;
    }
    return cookie;
}

void *_encode_pointer(void *p)
{
    return (void *)((uintptr_t)p ^ pointerCookie());
}

void *_decode_pointer(void *p)
{
    return (void *)((uintptr_t)p ^ pointerCookie());
}

void *_encoded_null(void)
{
    return _encode_pointer(NULL);
}

void _cexit(void)
{
    fflush(NULL);
}

/* std::locale::facet::_Decref: returns the facet when its last reference is gone. */
void *facetRelease(void *facet)
{
    int32_t *refs = (int32_t *)((char *)facet + 4);

    if (*refs > 0)
        --*refs;
    return *refs == 0 ? facet : NULL;
}

/* SetLocalTime: reports the time it was asked to set; takeLocalTime hands the last report over. */
typedef struct {
    uint16_t year, month, dayOfWeek, day, hour, minute, second, milliseconds;
} SYSTEMTIME;

static SYSTEMTIME last_local_time;
static int local_time_reported;

int SetLocalTime(const SYSTEMTIME *time)
{
    fprintf(stderr, "SetLocalTime stand-in: asked to set %04u-%02u-%02u %02u:%02u:%02u.%03u (clock left as it is)\n",
            time->year, time->month, time->day, time->hour, time->minute, time->second, time->milliseconds);
    last_local_time = *time;
    local_time_reported = 1;
    return 1;
}

int takeLocalTime(SYSTEMTIME *time)
{
    int reported = local_time_reported;

    *time = last_local_time;
    local_time_reported = 0;
    return reported;
}
