/*
 * A stand-in for the game's native key library (erpaojni), which cannot be had.
 * FileManage.getSysPwd and DESC_.getFPwdErPao call it through DllImport.
 *
 * getSysPwd()          the key of the system data files: a fixed non-empty string.
 * getFPwdErPao(d, len) the DES key DESC needs: exactly 8 printable ASCII characters, derived
 *                      from the first len bytes of d by a hash (the same d gives the same key).
 *
 * Printable ASCII (0x21..0x7e) can never form a DES weak or semi-weak key: the bytes of those
 * keys, parity bit ignored, are only 0x00, 0x0e, 0x1e, 0xe0, 0xf0 and 0xfe.
 *
 * Both return strings allocated with malloc: the .NET marshaller frees a returned string.
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

static char *copy_string(const char *s)
{
	size_t n = strlen(s) + 1;
	char *out = (char *)malloc(n);
	if (out != NULL)
		memcpy(out, s, n);
	return out;
}

char *getSysPwd(void)
{
	return copy_string("ErPaoSystemData");
}

char *getFPwdErPao(const char *data, int len)
{
	/* FNV-1a, 64 bit, over the bytes of data */
	uint64_t h = 14695981039346656037ULL;
	int i;
	char *out;

	for (i = 0; i < len; i++) {
		h ^= (unsigned char)data[i];
		h *= 1099511628211ULL;
	}

	out = (char *)malloc(9);
	if (out == NULL)
		return NULL;
	for (i = 0; i < 8; i++) {
		out[i] = (char)(0x21 + (h % 94));
		h /= 94;
	}
	out[8] = '\0';
	return out;
}
