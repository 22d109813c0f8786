/* Stand-in for WXMedia.dll, the app's sound player and video renderer: a player is made from an
   AAC AudioSpecificConfig as the real one is; nothing is played or rendered. */
#include <stdint.h>
#include <stdlib.h>

typedef struct { int sample_rate, channels; } player;

static const int rates[13] = { 96000, 88200, 64000, 48000, 44100, 32000, 24000, 22050, 16000, 12000, 11025, 8000, 7350 };

/* NULL when data holds no valid AudioSpecificConfig, so the app tries again with its next packet. */
player *WXSoundPlayerCreateAAC(const uint8_t *data, int len)
{
    if (len < 2)
        return NULL;
    int rate = ((data[0] & 7) << 1) | (data[1] >> 7), channels = (data[1] >> 3) & 15;
    if (data[0] >> 3 == 0 || rate >= 13 || channels == 0 || channels > 7)
        return NULL;
    player *p = malloc(sizeof *p);
    p->sample_rate = rates[rate];
    p->channels = channels;
    return p;
}

void WXSoundPlayerWriteData(player *p, const uint8_t *data, int len) {}

/* Brightness (0), contrast (1) and saturation (2) of a renderer this stand-in does not have. */
void WXVideoRenderSetLut(int index, int value) {}
