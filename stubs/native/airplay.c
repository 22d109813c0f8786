/* Stand-in for libairplay.dll, the AirPlay engine under its wrapper: decode and broadcast
   settings of a renderer this stand-in does not have. */
void ChangeSize(void) {}
void SetH264DecodeHwMode(int mode) {}
void WXAirplaySetBroadcastSize(int width, int height) {}
void WXAirplaySetRefreshTime(int time) {}
