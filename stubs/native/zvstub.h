/* Shared helpers of the native engine stand-ins: engine threads, UTF-16 strings, H.264 sizes. */
#ifndef ZVSTUB_H
#define ZVSTUB_H

#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

/* Runs job(arg) on a new thread, as an engine thread would call back, and waits for it. */
static inline void zv_run(void *(*job)(void *), void *arg)
{
    pthread_t t;
    if (pthread_create(&t, NULL, job, arg) == 0)
        pthread_join(t, NULL);
}

/* Runs job(arg) on a new thread without waiting; arg is the job's to free. */
static inline void zv_post(void *(*job)(void *), void *arg)
{
    pthread_t t;
    if (pthread_create(&t, NULL, job, arg) == 0)
        pthread_detach(t);
    else
        free(arg);
}

/* Copies a UTF-16 string into dst of n units, cut and terminated; NULL gives "". */
static inline void u16cpy(wchar16 *dst, const wchar16 *src, size_t n)
{
    size_t i = 0;
    for (; src && src[i] && i + 1 < n; i++)
        dst[i] = src[i];
    dst[i] = 0;
}

static inline int u16eq(const wchar16 *a, const wchar16 *b)
{
    while (*a && *a == *b)
        a++, b++;
    return *a == *b;
}

/* Exp-Golomb reader over an RBSP. */
typedef struct { const uint8_t *p; int bits, pos; } zv_bits;

static inline unsigned zv_u(zv_bits *b, int n)
{
    unsigned v = 0;
    while (n-- > 0) {
        int bit = b->pos < b->bits ? (b->p[b->pos >> 3] >> (7 - (b->pos & 7))) & 1 : 0;
        b->pos++;
        v = (v << 1) | bit;
    }
    return v;
}

static inline unsigned zv_ue(zv_bits *b)
{
    int zeros = 0;
    while (zv_u(b, 1) == 0 && zeros < 32 && b->pos < b->bits)
        zeros++;
    return ((1u << zeros) - 1) + zv_u(b, zeros);
}

static inline int zv_se(zv_bits *b)
{
    unsigned k = zv_ue(b);
    return (k & 1) ? (int)((k + 1) / 2) : -(int)(k / 2);
}

/* Reads the picture size from the first sequence parameter set in an Annex B stream.
   Returns 1 and sets *w, *h when one is found. */
static inline int zv_h264_size(const uint8_t *data, int len, int *w, int *h)
{
    for (int i = 0; i + 3 < len; i++) {
        if (data[i] || data[i + 1] || data[i + 2] != 1 || (data[i + 3] & 0x1f) != 7)
            continue;
        uint8_t rbsp[256];
        int n = 0, zeros = 0;
        for (int j = i + 4; j < len && n < (int)sizeof rbsp; j++) {
            if (zeros >= 2 && data[j] == 3) { zeros = 0; continue; }
            zeros = data[j] ? 0 : zeros + 1;
            rbsp[n++] = data[j];
        }
        zv_bits b = { rbsp, n * 8, 0 };
        unsigned profile = zv_u(&b, 8);
        zv_u(&b, 16);
        zv_ue(&b);
        unsigned chroma = 1, separate = 0;
        if (profile == 100 || profile == 110 || profile == 122 || profile == 244 || profile == 44 ||
            profile == 83 || profile == 86 || profile == 118 || profile == 128 || profile == 138 ||
            profile == 139 || profile == 134 || profile == 135) {
            chroma = zv_ue(&b);
            if (chroma == 3)
                separate = zv_u(&b, 1);
            zv_ue(&b);
            zv_ue(&b);
            zv_u(&b, 1);
            if (zv_u(&b, 1))
                for (int k = 0; k < (chroma != 3 ? 8 : 12); k++) {
                    if (!zv_u(&b, 1))
                        continue;
                    int last = 8, next = 8;
                    for (int m = 0; m < (k < 6 ? 16 : 64); m++) {
                        if (next)
                            next = (last + zv_se(&b) + 256) % 256;
                        last = next ? next : last;
                    }
                }
        }
        zv_ue(&b);
        unsigned poc = zv_ue(&b);
        if (poc == 0)
            zv_ue(&b);
        else if (poc == 1) {
            zv_u(&b, 1);
            zv_se(&b);
            zv_se(&b);
            for (unsigned k = zv_ue(&b); k > 0; k--)
                zv_se(&b);
        }
        zv_ue(&b);
        zv_u(&b, 1);
        unsigned mbs_w = zv_ue(&b) + 1, map_h = zv_ue(&b) + 1;
        unsigned frame_only = zv_u(&b, 1);
        if (!frame_only)
            zv_u(&b, 1);
        zv_u(&b, 1);
        unsigned cl = 0, cr = 0, ct = 0, cb = 0;
        if (zv_u(&b, 1)) {
            cl = zv_ue(&b);
            cr = zv_ue(&b);
            ct = zv_ue(&b);
            cb = zv_ue(&b);
        }
        unsigned ux = 1, uy = 2 - frame_only;
        if (!separate && chroma) {
            ux = chroma == 3 ? 1 : 2;
            uy *= chroma == 1 ? 2 : 1;
        }
        *w = (int)(mbs_w * 16 - ux * (cl + cr));
        *h = (int)((2 - frame_only) * map_h * 16 - uy * (ct + cb));
        return *w > 0 && *h > 0;
    }
    return 0;
}

#endif
