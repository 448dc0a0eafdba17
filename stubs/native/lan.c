/* Stands in for Vxidll (VXI-11 server, reported unavailable) and WebComCtrl.dll (nothing to register). */
#include "stubs.h"

BOOL VXIStartServer(void *callback) { return 0; }
uint8_t VXIGetData(void) { return 0; }
BOOL VXISendData(const uint8_t *b) { return 0; }
BOOL VXISendSrq(const uint8_t *b, int len) { return 0; }
BOOL ETHCheckIPValid(const uint16_t *adapter) { return 1; }

void DllRegisterServer(void) { }
