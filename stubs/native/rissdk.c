/* Stand-in for the device and AI-analysis SDKs (shared part): PNG files in and out, the frame
 * folder that stands in for a device, and the dark-region "analysis". Not the makers' code. */
#include "rissdk.h"
#include <dirent.h>
#include <png.h>
#include <stdio.h>
#include <stdlib.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

unsigned char *ris_png_load(const char *path, int *w, int *h)
{
    png_image img;
    memset(&img, 0, sizeof img);
    img.version = PNG_IMAGE_VERSION;
    if (!path || !png_image_begin_read_from_file(&img, path)) return NULL;
    img.format = PNG_FORMAT_BGR;
    unsigned char *buf = malloc(PNG_IMAGE_SIZE(img));
    if (!buf || !png_image_finish_read(&img, NULL, buf, 0, NULL)) { free(buf); png_image_free(&img); return NULL; }
    *w = img.width; *h = img.height;
    return buf;
}

int ris_png_save(const char *path, const unsigned char *bgr, int w, int h, int stride, int channels)
{
    png_image img;
    memset(&img, 0, sizeof img);
    img.version = PNG_IMAGE_VERSION;
    img.width = w; img.height = h;
    img.format = channels == 4 ? PNG_FORMAT_BGRA : channels == 1 ? PNG_FORMAT_GRAY : PNG_FORMAT_BGR;
    return png_image_write_to_file(&img, path, 0, bgr, stride, NULL) ? 0 : -1;
}

static int cmpstr(const void *a, const void *b) { return strcmp(*(char *const *)a, *(char *const *)b); }

/* The PNG files of a folder, sorted by name; the caller frees the list. */
char **ris_list_pngs(const char *dir, int *n)
{
    *n = 0;
    if (!dir || !*dir) return NULL;
    DIR *d = opendir(dir);
    if (!d) return NULL;
    char **names = NULL; int cap = 0;
    struct dirent *e;
    while ((e = readdir(d))) {
        size_t len = strlen(e->d_name);
        if (len < 5 || strcasecmp(e->d_name + len - 4, ".png")) continue;
        if (*n == cap) { cap = cap ? cap * 2 : 16; names = realloc(names, cap * sizeof *names); }
        names[*n] = malloc(strlen(dir) + len + 2);
        sprintf(names[*n], "%s/%s", dir, e->d_name);
        (*n)++;
    }
    closedir(d);
    if (*n) qsort(names, *n, sizeof *names, cmpstr);
    return names;
}

int ris_folder_frame_count(void)
{
    int n; char **names = ris_list_pngs(getenv("RIS_FRAME_FOLDER"), &n);
    for (int i = 0; i < n; i++) free(names[i]);
    free(names);
    return n;
}

/* A generated B-mode-like frame: a speckled fan on black with a dark oval drifting across. */
static void generate_frame(unsigned char *bgr, int w, int h, long frameNo)
{
    unsigned int seed = 12345u;
    int cx = w / 2, ox = w / 2 + (int)((frameNo % 120) - 60) * w / 400, oy = h / 2;
    int rx = w / 14 + 4, ry = h / 18 + 4;
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++) {
            seed = seed * 1103515245u + 12345u;
            int dx = x - cx, v = 0;
            int inFan = y > h / 12 && y < h - h / 12 && abs(dx) * 10 < (y + h / 6) * 7;
            if (inFan) {
                v = 90 + (int)((seed >> 16) % 70);
                long ex = (long)(x - ox) * ry, ey = (long)(y - oy) * rx;
                if (ex * ex + ey * ey < (long)rx * rx * ry * ry) v = 12 + (int)((seed >> 16) % 10);
            }
            unsigned char *p = bgr + ((size_t)y * w + x) * 3;
            p[0] = p[1] = p[2] = (unsigned char)v;
        }
}

static char *cachedPath;
static unsigned char *cachedBuf;
static int cachedW, cachedH;

void ris_next_frame(unsigned char *bgr, int w, int h, long frameNo)
{
    int n; char **names = ris_list_pngs(getenv("RIS_FRAME_FOLDER"), &n);
    int ok = 0;
    if (n > 0) {
        const char *path = names[frameNo % n];
        if (!cachedPath || strcmp(cachedPath, path)) {
            int fw, fh; unsigned char *buf = ris_png_load(path, &fw, &fh);
            if (buf) {
                free(cachedBuf); free(cachedPath);
                cachedBuf = buf; cachedW = fw; cachedH = fh; cachedPath = strdup(path);
            }
        }
        if (cachedPath && !strcmp(cachedPath, path)) {
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    memcpy(bgr + ((size_t)y * w + x) * 3,
                           cachedBuf + ((size_t)(y * cachedH / h) * cachedW + x * cachedW / w) * 3, 3);
            ok = 1;
        }
    }
    for (int i = 0; i < n; i++) free(names[i]);
    free(names);
    if (!ok) generate_frame(bgr, w, h, frameNo);
}

static int luma(const unsigned char *p, int channels)
{
    return channels < 3 ? p[0] : (p[0] * 114 + p[1] * 587 + p[2] * 299) / 1000;
}

void ris_predict(const unsigned char *data, int w, int h, int channels, BUAnalysisResult *r)
{
    memset(r, 0, sizeof *r);
    if (!data || w <= 0 || h <= 0) return;
    /* Valid region: the bounding box of everything that is not black. */
    int x0 = w, y0 = h, x1 = -1, y1 = -1;
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++)
            if (luma(data + ((size_t)y * w + x) * channels, channels) > 16) {
                if (x < x0) x0 = x; if (x > x1) x1 = x;
                if (y < y0) y0 = y; if (y > y1) y1 = y;
            }
    if (x1 < 0) { r->rCropRect = (Rect){0, 0, w, h}; return; }
    r->rCropRect = (Rect){x0, y0, x1 - x0 + 1, y1 - y0 + 1};
    int cw = x1 - x0 + 1, ch = y1 - y0 + 1;
    long minArea = (long)cw * ch / 2000; if (minArea < 64) minArea = 64;
    unsigned char *seen = calloc((size_t)cw * ch, 1);
    int *stack = malloc(sizeof(int) * (size_t)cw * ch);
    for (int sy = 0; sy < ch; sy++)
        for (int sx = 0; sx < cw; sx++) {
            size_t si = (size_t)sy * cw + sx;
            if (seen[si] || luma(data + ((size_t)(sy + y0) * w + sx + x0) * channels, channels) >= 50) continue;
            /* Flood one dark component; keep it when it lies inside the valid region. */
            long area = 0; int top = 0, border = 0, bx0 = sx, bx1 = sx, by0 = sy, by1 = sy;
            seen[si] = 1; stack[top++] = (int)si;
            while (top) {
                int i = stack[--top], x = i % cw, y = i / cw;
                area++;
                if (x == 0 || y == 0 || x == cw - 1 || y == ch - 1) border = 1;
                if (x < bx0) bx0 = x; if (x > bx1) bx1 = x;
                if (y < by0) by0 = y; if (y > by1) by1 = y;
                int nb[4][2] = {{x - 1, y}, {x + 1, y}, {x, y - 1}, {x, y + 1}};
                for (int k = 0; k < 4; k++) {
                    int nx = nb[k][0], ny = nb[k][1];
                    if (nx < 0 || ny < 0 || nx >= cw || ny >= ch) continue;
                    size_t ni = (size_t)ny * cw + nx;
                    if (seen[ni] || luma(data + ((size_t)(ny + y0) * w + nx + x0) * channels, channels) >= 50) continue;
                    seen[ni] = 1; stack[top++] = (int)ni;
                }
            }
            if (!border && area >= minArea && r->nLessionsCount < MAX_LESSIONS) {
                r->LessionRects[r->nLessionsCount] = (Rect){bx0 + x0, by0 + y0, bx1 - bx0 + 1, by1 - by0 + 1};
                r->LessionTypes[r->nLessionsCount] = LT_AILT_LESION;
                r->nLessionsCount++;
            }
        }
    free(stack); free(seen);
}

static double iou(Rect a, Rect b)
{
    int ix = (a.x > b.x ? a.x : b.x), iy = (a.y > b.y ? a.y : b.y);
    int ax = (a.x + a.w < b.x + b.w ? a.x + a.w : b.x + b.w), ay = (a.y + a.h < b.y + b.h ? a.y + a.h : b.y + b.h);
    if (ax <= ix || ay <= iy) return 0;
    double in = (double)(ax - ix) * (ay - iy);
    return in / ((double)a.w * a.h + (double)b.w * b.h - in);
}

/* A frame is "similar" when it shows the same lesions, at about the same places, as the last one
 * this engine analysed. */
void ris_mark_similarity(Engine *e, BUAnalysisResult *r)
{
    int similar = r->nLessionsCount > 0 && r->nLessionsCount == e->last.nLessionsCount;
    for (int i = 0; similar && i < r->nLessionsCount; i++)
        similar = iou(r->LessionRects[i], e->last.LessionRects[i]) > 0.5;
    r->nSimilarity = similar ? SIM_SIMILAR : SIM_DISSIMILAR;
    e->last = *r;
}

void ris_draw_rect(unsigned char *data, int w, int h, int channels, Rect r, int thick,
                   unsigned char b, unsigned char g, unsigned char rr)
{
    for (int y = r.y; y < r.y + r.h; y++)
        for (int x = r.x; x < r.x + r.w; x++) {
            if (x < 0 || y < 0 || x >= w || y >= h) continue;
            if (x >= r.x + thick && x < r.x + r.w - thick && y >= r.y + thick && y < r.y + r.h - thick) continue;
            unsigned char *p = data + ((size_t)y * w + x) * channels;
            p[0] = b;
            if (channels >= 3) { p[1] = g; p[2] = rr; }
        }
}

uint64_t ris_engine_new(void) { return (uint64_t)(uintptr_t)calloc(1, sizeof(Engine)); }

Device *ris_device_new(int w, int h)
{
    Device *d = calloc(1, sizeof *d);
    d->width = w > 0 ? w : 1024; d->height = h > 0 ? h : 768;
    d->buf = calloc((size_t)d->width * d->height, 3);
    return d;
}

int ris_engine_init(uint64_t *hHandle)
{
    if (!*hHandle) *hHandle = ris_engine_new();
    Engine *e = (Engine *)(uintptr_t)*hHandle;
    if (e->initialised) return SYY_SDK_REPEAT_INIT;
    e->initialised = 1;
    return SYY_NO_ERROR;
}

int ris_engine_release(uint64_t *hHandle)
{
    if (!*hHandle) return SYY_SDK_NO_INIT;
    free((Engine *)(uintptr_t)*hHandle);
    *hHandle = 0;
    return SYY_NO_ERROR;
}

int ris_engine_predict(uint64_t hHandle, const CImage *img, BUAnalysisResult *r)
{
    Engine *e = (Engine *)(uintptr_t)hHandle;
    if (!e || !e->initialised) return SYY_SDK_NO_INIT;
    if (!img->pData || img->nWidth <= 0 || img->nHeight <= 0) return SYY_SYS_ERROR;
    ris_predict(img->pData, img->nWidth, img->nHeight, img->nChannels, r);
    ris_mark_similarity(e, r);
    return SYY_NO_ERROR;
}

int ris_engine_predict_file(uint64_t hHandle, const char *path, BUAnalysisResult *r)
{
    int w, h;
    unsigned char *buf = ris_png_load(path, &w, &h);
    if (!buf) return SYY_SYS_ERROR;
    CImage img = {buf, w, h, 3};
    int rc = ris_engine_predict(hHandle, &img, r);
    free(buf);
    return rc;
}

static int read_field(const char *file, const char *key, char *out, size_t n)
{
    FILE *f = fopen(file, "r");
    char line[512];
    int found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        if (strncmp(line, key, strlen(key))) continue;
        char *v = strchr(line, ':');
        if (!v) continue;
        for (v++; *v == ' ' || *v == '\t'; v++);
        v[strcspn(v, "\n")] = 0;
        snprintf(out, n, "%s", v);
        found = 1;
    }
    fclose(f);
    return found;
}

void ris_gpu_info(GPUInfo *info, int gpu)
{
    char name[256] = "", mem[64] = "";
    double memory = 0;
    if (gpu) {
        /* A GPU shows under the driver's proc folder; none here means no name and no memory. */
        DIR *d = opendir("/proc/driver/nvidia/gpus");
        struct dirent *e;
        while (d && (e = readdir(d))) {
            if (e->d_name[0] == '.') continue;
            char file[512];
            snprintf(file, sizeof file, "/proc/driver/nvidia/gpus/%s/information", e->d_name);
            if (read_field(file, "Model", name, sizeof name)) break;
        }
        if (d) closedir(d);
        FILE *p = *name ? popen("nvidia-smi --query-gpu=memory.total --format=csv,noheader,nounits 2>/dev/null", "r") : NULL;
        if (p) { if (fgets(mem, sizeof mem, p)) memory = atof(mem); pclose(p); }
    } else {
        read_field("/proc/cpuinfo", "model name", name, sizeof name);
        if (read_field("/proc/meminfo", "MemTotal", mem, sizeof mem)) memory = atof(mem) / 1024.0;
    }
    info->name = strdup(name);
    info->memory = memory;
}
