/*
 * Stand-in for kernel32.dll's LoadLibraryW under Mono (mapped by a dllmap in the .exe.config):
 * converts the UTF-16 path to UTF-8, turns '\' into '/' and dlopens it; a missing file fails.
 */
#include <dlfcn.h>
#include <stdlib.h>

void *LoadLibraryW(const unsigned short *path)
{
	size_t n = 0, o = 0;
	while (path[n]) n++;
	char *s = malloc(3 * n + 1);
	for (size_t i = 0; i < n; i++) {
		unsigned c = path[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (path[++i] - 0xDC00);
		if (c == '\\') c = '/';
		if (c < 0x80) s[o++] = c;
		else if (c < 0x800) { s[o++] = 0xC0 | c >> 6; s[o++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { s[o++] = 0xE0 | c >> 12; s[o++] = 0x80 | (c >> 6 & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
		else { s[o++] = 0xF0 | c >> 18; s[o++] = 0x80 | (c >> 12 & 0x3F); s[o++] = 0x80 | (c >> 6 & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
	}
	s[o] = 0;
	void *h = dlopen(s, RTLD_NOW | RTLD_GLOBAL);
	free(s);
	return h;
}
