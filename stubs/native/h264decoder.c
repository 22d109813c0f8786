/* Stand-in for H264Decoder.dll: decodes no pixels; a frame is the picture size that the
   stream's sequence parameter set gives. */
#include "zvstub.h"

int Initialize(void)
{
    return 0;
}

void UnInitialize(void) {}

/* Gives a frame of w x h for input that carries an SPS, else -1 and no frame. */
int DecodeToFrameData(const uint8_t *data, int len, void **frame, int *w, int *h)
{
    *frame = NULL;
    *w = *h = 0;
    if (!zv_h264_size(data, len, w, h))
        return -1;
    int *size = malloc(2 * sizeof(int));
    size[0] = *w;
    size[1] = *h;
    *frame = size;
    return 0;
}

void ReleaseFrameData(void *frame)
{
    free(frame);
}
