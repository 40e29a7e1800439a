/* Stand-in tool beside the native library `client`: writes a file in the format ydDataDecrypt reads, through
 * ydDataEncrypt (usage: pkgtool IN OUT). The build makes Assets/StreamingAssets/<name>.json.pkg from <name>.json. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

uint8_t *ydDataEncrypt(int32_t inDataLen, const uint8_t *inData, int32_t *outLen);

int main(int argc, char **argv)
{
    if (argc != 3)
    {
        fprintf(stderr, "usage: pkgtool IN OUT\n");
        return 2;
    }
    FILE *in = fopen(argv[1], "rb");
    if (!in)
    {
        perror(argv[1]);
        return 1;
    }
    size_t cap = 65536, len = 0, n;
    uint8_t *data = malloc(cap);
    while ((n = fread(data + len, 1, cap - len, in)) > 0)
    {
        len += n;
        if (len == cap)
        {
            cap *= 2;
            data = realloc(data, cap);
        }
    }
    fclose(in);
    int32_t outLen = 0;
    uint8_t *out = ydDataEncrypt((int32_t)len, data, &outLen);
    FILE *o = fopen(argv[2], "wb");
    if (!o || fwrite(out, 1, (size_t)outLen, o) != (size_t)outLen || fclose(o) != 0)
    {
        perror(argv[2]);
        return 1;
    }
    free(data);
    return 0;
}
