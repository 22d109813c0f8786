/* Stand-in for the imm32 calls the app makes: there is no input method, so no input context and
   no composition. */
void *ImmGetContext(void *hwnd) { return 0; }
void *ImmAssociateContext(void *hwnd, void *himc) { return 0; }
int ImmGetCompositionString(void *himc, int index, void *buf, int len) { return 0; }
int ImmSetCompositionWindow(void *himc, void *form) { return 0; }
