/* Stand-in for WXTcpMedia.dll, the H.265 TCP receiver: a receiver keeps its callbacks and no
   stream ever arrives. */
#include <stdlib.h>

typedef struct { int port; void *hwnd, *on_size, *on_data; } receiver;

void WXTcpMediaInit(const void *log) {}

receiver *WXTcpMediaReceiveStart(int port, void *hwnd, void *on_size)
{
    receiver *r = calloc(1, sizeof *r);
    r->port = port;
    r->hwnd = hwnd;
    r->on_size = on_size;
    return r;
}

void WXTcpMediaReceiveSetCbRecvData(receiver *r, void *on_data)
{
    if (r)
        r->on_data = on_data;
}

void WXTcpMediaReceiveStop(receiver *r)
{
    free(r);
}

void WXTcpMediaReceiveSetBroadcastSize(int width, int height) {}
