/* Stand-in for the iOS native layer that IOSSDK reaches through DllImport("__Internal"): prints what it receives. */
#include <stdio.h>

#define SAY(...) (printf(__VA_ARGS__), fflush(stdout))

void iosBluetoothInit(void) { SAY("ios: iosBluetoothInit\n"); }
void iosBluetoothCheck(void) { SAY("ios: iosBluetoothCheck\n"); }
void iosGetBrushID(void) { SAY("ios: iosGetBrushID\n"); }
void iosAreaCheck(int type, int mode) { SAY("ios: iosAreaCheck %d %d\n", type, mode); }
void iosMethod(void) { SAY("ios: iosMethod\n"); }
void iosMethodWithParameter(int type, int mode) { SAY("ios: iosMethodWithParameter %d %d\n", type, mode); }

void uploadData(const char *a, const char *b, const char *c, const char *d, const char *e, const char *f, const char *g, const char *h)
{
	SAY("ios: uploadData %s|%s|%s|%s|%s|%s|%s|%s\n", a, b, c, d, e, f, g, h);
}
