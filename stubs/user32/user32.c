/* Stand-in for the Windows user32.dll, for Mono on Linux only; the library does not carry it.
 * It exports SendMessageW alone. EM_SETCUEBANNER (0x1501) is logged to standard error with the
 * window handle, the message number and the UTF-16 text, and answers 1 (TRUE); any other
 * message answers 0. No window is drawn: the cue banner itself is Windows' own drawing.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c */
#include <stdint.h>
#include <stdio.h>

#define EM_SETCUEBANNER 0x1501

static void put_utf8(uint32_t c)
{
    if (c < 0x80) {
        fputc((int)c, stderr);
    } else if (c < 0x800) {
        fputc(0xC0 | (c >> 6), stderr);
        fputc(0x80 | (c & 0x3F), stderr);
    } else if (c < 0x10000) {
        fputc(0xE0 | (c >> 12), stderr);
        fputc(0x80 | ((c >> 6) & 0x3F), stderr);
        fputc(0x80 | (c & 0x3F), stderr);
    } else {
        fputc(0xF0 | (c >> 18), stderr);
        fputc(0x80 | ((c >> 12) & 0x3F), stderr);
        fputc(0x80 | ((c >> 6) & 0x3F), stderr);
        fputc(0x80 | (c & 0x3F), stderr);
    }
}

intptr_t SendMessageW(void *hwnd, uint32_t msg, uintptr_t wparam, const uint16_t *lparam)
{
    (void)wparam;
    if (msg != EM_SETCUEBANNER)
        return 0;

    fprintf(stderr, "user32 stand-in: hwnd %p message 0x%x text \"", hwnd, (unsigned)msg);
    for (const uint16_t *p = lparam; p != NULL && *p != 0; p++) {
        uint32_t c = *p;
        if (c >= 0xD800 && c < 0xDC00 && p[1] >= 0xDC00 && p[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (p[1] - 0xDC00);
            p++;
        }
        put_utf8(c);
    }
    fputs("\"\n", stderr);
    return 1;
}
