/* Stand-in for the native ConvertToBmp.dll (engraving file -> picture) that 036 LaserFileToImageNet calls.
 * The engraving format is not known here, so the picture is the background only: a width x height
 * 24-bit BMP in the background colour, written when the source file can be read.
 * Entry points keep the names 036 imports: new, delete, bu (construct), ei (convert), ej/ek (colours).
 * Object layout as 036 reads it: 12 bytes, background colour at offset 4, line colour at offset 8.
 * Built by 036's project: gcc -shared -fPIC -o libConvertToBmp.so ConvertToBmp.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef struct { uint32_t reserved; uint32_t background; uint32_t line; } Convertor;

void *new(unsigned int size) { return calloc(1, size < sizeof(Convertor) ? sizeof(Convertor) : size); }
void delete(void *p) { free(p); }

Convertor *bu(Convertor *c)
{
    c->background = 0x00FFFFFF;
    c->line = 0x00000000;
    return c;
}

void ej(Convertor *c, uint32_t color) { c->background = color; }
void ek(Convertor *c, uint32_t color) { c->line = color; }

static void put32(unsigned char *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }

unsigned char ei(Convertor *c, const char *file, int width, int height, const char *image)
{
    FILE *in = fopen(file, "rb"), *out;
    if (!in) return 0;
    fclose(in);
    if (width <= 0 || height <= 0 || !(out = fopen(image, "wb"))) return 0;
    int row = (width * 3 + 3) & ~3;
    unsigned char head[54] = { 'B', 'M' };
    put32(head + 2, 54 + row * height);
    put32(head + 10, 54);
    put32(head + 14, 40);
    put32(head + 18, width);
    put32(head + 22, height);
    head[26] = 1;
    head[28] = 24;
    put32(head + 34, row * height);
    fwrite(head, 1, 54, out);
    unsigned char *line = calloc(1, row);
    for (int x = 0; x < width; x++) {         /* colour 0x00RRGGBB, BMP stores B G R */
        line[x * 3] = c->background & 0xFF;
        line[x * 3 + 1] = (c->background >> 8) & 0xFF;
        line[x * 3 + 2] = (c->background >> 16) & 0xFF;
    }
    for (int y = 0; y < height; y++) fwrite(line, 1, row, out);
    free(line);
    fclose(out);
    return 1;
}
