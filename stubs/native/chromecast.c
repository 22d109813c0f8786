/* Stand-in for libchromecast.dll, the cast receiver under its wrapper: broadcast settings of a
   renderer this stand-in does not have. */
void ChangeSize(void) {}
void SetBroadcastSize(int width, int height) {}
