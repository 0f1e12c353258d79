/* Stand-in for the TensorRT inference library (TensorRTPredictSDK_V8_x64.dll): "prediction"
 * reports the dark regions inside the frame's valid region as lesions; drawing marks them on the
 * image or PNG file; a "video" is a folder of PNG frames, one PNG or a Motion-JPEG AVI (as the
 * video tool records); GetGPUInfo reports the GPU the machine has (none: empty name, no memory).
 * Not the maker's code. */
#include "rissdk.h"
#include <setjmp.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <jpeglib.h>

/* The frames: PNG file names, or the offsets of an AVI's JPEG chunks. */
typedef struct { char **names; FILE *avi; long *offs; int count; int width, height; unsigned char *buf; } Video;

int GetTensorRTInstance(uint64_t *hHandle) { if (*hHandle) return SYY_SDK_REPEAT_INIT; *hHandle = ris_engine_new(); return SYY_NO_ERROR; }
int InitTensorRTModule(uint64_t *hHandle) { return ris_engine_init(hHandle); }
int InitTensorRTModuleByDeviceType(int deviceType, uint64_t *hHandle, const char *ObjectDetector)
{ return deviceType < 0 || deviceType > 2 ? SYY_SYS_ERROR : ris_engine_init(hHandle); }
int ReleaseTensorRT(uint64_t *hHandle) { return ris_engine_release(hHandle); }

static int predict(uint64_t hHandle, CImage *img, const char *filePath, BUAnalysisResult *r)
{
    return img->pData ? ris_engine_predict(hHandle, img, r) : ris_engine_predict_file(hHandle, filePath, r);
}
int TensorRTPredict(uint64_t hHandle, CImage cImage, const char *filePath, BUAnalysisResult *pResult, int probeFlags)
{ return predict(hHandle, &cImage, filePath, pResult); }
int TensorRTPredict4ImageType(uint64_t hHandle, CImage cImage, const char *filePath, BUAnalysisResult *pResult, int probeFlags)
{ return predict(hHandle, &cImage, filePath, pResult); }
int TensorRTPredict4LesionType(uint64_t hHandle, CImage cImage, const char *filePath, BUAnalysisResult *pResult, int probeFlags)
{ return predict(hHandle, &cImage, filePath, pResult); }
int TensorRTPredictFromFile(uint64_t hHandle, const char *filePath, BUAnalysisResult *pResult, int probeFlags)
{ return ris_engine_predict_file(hHandle, filePath, pResult); }

/* Analyses the frame and, when a folder is given, files it there as <fileSign>.<lrFlags>.png. */
int TensorRTPredictPro(uint64_t hHandle, CImage cImage, int probeFlags, const char *savePath, const char *fileSign,
                       const char *lrFlags, BUAnalysisResult *pResult, BUAnalysisParams pParam)
{
    int rc = ris_engine_predict(hHandle, &cImage, pResult);
    if (rc == SYY_NO_ERROR && savePath && *savePath) {
        char path[4096];
        snprintf(path, sizeof path, "%s/%s.%s.png", savePath, fileSign ? fileSign : "", lrFlags ? lrFlags : "");
        if (ris_png_save(path, cImage.pData, cImage.nWidth, cImage.nHeight, cImage.nWidth * cImage.nChannels, cImage.nChannels))
            rc = SYY_SYS_ERROR;
    }
    return rc;
}

int SetPatientInfo4Image(uint64_t hHandle, const char *strPName, const char *strReportID, const char *strPatientID, const char *strHospitalID)
{
    Engine *e = (Engine *)(uintptr_t)hHandle;
    if (!e) return SYY_SDK_NO_INIT;
    const char *v[4] = {strPName, strReportID, strPatientID, strHospitalID};
    for (int i = 0; i < 4; i++) snprintf(e->patient[i], sizeof e->patient[i], "%s", v[i] ? v[i] : "");
    return SYY_NO_ERROR;
}

int SetLeftRightFlags(uint64_t hHandle, const char *strFlags)
{
    Engine *e = (Engine *)(uintptr_t)hHandle;
    if (!e) return SYY_SDK_NO_INIT;
    snprintf(e->lrFlags, sizeof e->lrFlags, "%s", strFlags ? strFlags : "");
    return SYY_NO_ERROR;
}

/* No font here: a tip shows as a cyan band along the bottom of the image. */
int ShowTipsOnImage(uint64_t hHandle, CImage *cImage, const char *strTips)
{
    if (!cImage->pData) return SYY_SYS_ERROR;
    if (!strTips || !*strTips) return SYY_NO_ERROR;
    int band = cImage->nHeight / 20 + 1;
    Rect r = {0, cImage->nHeight - band, cImage->nWidth, band};
    ris_draw_rect(cImage->pData, cImage->nWidth, cImage->nHeight, cImage->nChannels, r, band, 255, 240, 0);
    return SYY_NO_ERROR;
}

/* The valid region in yellow, lesions in green, the lesion at pIndex in red (100: none). */
static void draw_result(unsigned char *data, int w, int h, int ch, const BUAnalysisResult *r, int pIndex)
{
    ris_draw_rect(data, w, h, ch, r->rCropRect, 2, 0, 255, 255);
    for (int i = 0; i < r->nLessionsCount && i < MAX_LESSIONS; i++) {
        int hi = i == pIndex;
        ris_draw_rect(data, w, h, ch, r->LessionRects[i], hi ? 4 : 2, 0, hi ? 0 : 255, hi ? 255 : 0);
    }
}

int DrawResult2ImageHighlight(CImage *cImage, BUAnalysisResult pResult, BUDrawStructure pDraw, int pIndex, const char *pStrLanguage)
{
    if (!cImage->pData) return SYY_SYS_ERROR;
    draw_result(cImage->pData, cImage->nWidth, cImage->nHeight, cImage->nChannels, &pResult, pIndex);
    return SYY_NO_ERROR;
}

int DrawResult2ImageHighlightEx(const char *filePath, BUAnalysisResult pResult, BUDrawStructure pDraw, int pIndex,
                                const char *pStrLanguage, int pDrawFalsePositive)
{
    int w, h;
    unsigned char *buf = ris_png_load(filePath, &w, &h);
    if (!buf) return SYY_SYS_ERROR;
    draw_result(buf, w, h, 3, &pResult, pIndex);
    int rc = ris_png_save(filePath, buf, w, h, w * 3, 3) ? SYY_SYS_ERROR : SYY_NO_ERROR;
    free(buf);
    return rc;
}

/* A Motion-JPEG AVI: where the sizes of its frame ('##dc') chunks are, in whichever list. */
static FILE *avi_open(const char *path, long **offs, int *count)
{
    char id[12];
    uint32_t size;
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    if (fread(id, 1, 12, f) != 12 || memcmp(id, "RIFF", 4) || memcmp(id + 8, "AVI ", 4)) { fclose(f); return NULL; }
    int cap = 0;
    while (fread(id, 1, 4, f) == 4 && fread(&size, 4, 1, f) == 1) {
        long pos = ftell(f);
        if (!memcmp(id, "LIST", 4)) { fseek(f, 4, SEEK_CUR); continue; }
        if (id[2] == 'd' && id[3] == 'c') {
            if (*count == cap) { cap = cap ? cap * 2 : 64; *offs = realloc(*offs, cap * sizeof **offs); }
            (*offs)[(*count)++] = pos - 4;
        }
        fseek(f, pos + size + (size & 1), SEEK_SET);
    }
    return f;
}

typedef struct { struct jpeg_error_mgr mgr; jmp_buf jmp; } JpegError;
static void jpeg_fail(j_common_ptr c) { longjmp(((JpegError *)c->err)->jmp, 1); }

/* Frame i as a 3-channel BGR buffer (malloc'ed). */
static unsigned char *video_frame(Video *v, int i, int *w, int *h)
{
    if (!v->avi) return ris_png_load(v->names[i], w, h);
    uint32_t n;
    if (fseek(v->avi, v->offs[i], SEEK_SET) || fread(&n, 4, 1, v->avi) != 1) return NULL;
    unsigned char *jpg = malloc(n), *volatile buf = NULL;
    struct jpeg_decompress_struct c;
    JpegError err;
    c.err = jpeg_std_error(&err.mgr);
    err.mgr.error_exit = jpeg_fail;
    jpeg_create_decompress(&c);
    if (setjmp(err.jmp)) { free(buf); buf = NULL; }
    else if (fread(jpg, 1, n, v->avi) == n) {
        jpeg_mem_src(&c, jpg, n);
        jpeg_read_header(&c, TRUE);
        c.out_color_space = JCS_EXT_BGR;
        jpeg_start_decompress(&c);
        *w = c.output_width; *h = c.output_height;
        buf = malloc((size_t)*w * *h * 3);
        while (c.output_scanline < c.output_height) {
            JSAMPROW row = buf + (size_t)c.output_scanline * *w * 3;
            jpeg_read_scanlines(&c, &row, 1);
        }
        jpeg_finish_decompress(&c);
    }
    jpeg_destroy_decompress(&c);
    free(jpg);
    return buf;
}

static void video_free(Video *v)
{
    for (int i = 0; v->names && i < v->count; i++) free(v->names[i]);
    if (v->avi) fclose(v->avi);
    free(v->names); free(v->offs); free(v->buf); free(v);
}

int LoadVideoFile(const char *pVideoFile, int nVideoFileStrLength, uint64_t *hHandle, uint64_t *hVideo, CImage *cImage, int *frameCount)
{
    char path[4096];
    struct stat st;
    snprintf(path, sizeof path, "%.*s", nVideoFileStrLength, pVideoFile);
    if (stat(path, &st)) return SYY_SYS_ERROR;
    Video *v = calloc(1, sizeof *v);
    if (S_ISDIR(st.st_mode)) v->names = ris_list_pngs(path, &v->count);
    else if (!(v->avi = avi_open(path, &v->offs, &v->count))) { v->names = malloc(sizeof(char *)); v->names[0] = strdup(path); v->count = 1; }
    unsigned char *first = v->count ? video_frame(v, 0, &v->width, &v->height) : NULL;
    if (!first) { video_free(v); return SYY_SYS_ERROR; }
    v->buf = first;
    if (!*hHandle) { *hHandle = ris_engine_new(); ris_engine_init(hHandle); }
    *hVideo = (uint64_t)(uintptr_t)v;
    *cImage = (CImage){v->buf, v->width, v->height, 3};
    *frameCount = v->count;
    return SYY_NO_ERROR;
}

/* Frame *frameIdx (scaled to the first frame's size) with its analysis; moves on to the next. */
int GetVideoFrame(uint64_t hHandle, uint64_t hVideo, CImage *cImage, BUAnalysisResult *pResult, int *frameIdx)
{
    Video *v = (Video *)(uintptr_t)hVideo;
    if (!v) return SYY_SDK_NO_INIT;
    if (*frameIdx < 0 || *frameIdx >= v->count) return SYY_VIDEO_END_FRAME;
    int w, h;
    unsigned char *src = video_frame(v, *frameIdx, &w, &h);
    if (!src) return SYY_SYS_ERROR;
    for (int y = 0; y < v->height; y++)
        for (int x = 0; x < v->width; x++)
            memcpy(v->buf + ((size_t)y * v->width + x) * 3, src + ((size_t)(y * h / v->height) * w + x * w / v->width) * 3, 3);
    free(src);
    *cImage = (CImage){v->buf, v->width, v->height, 3};
    int rc = ris_engine_predict(hHandle, cImage, pResult);
    (*frameIdx)++;
    return rc;
}

int ReleaseVideo(uint64_t *hHandle, uint64_t *hVideo)
{
    Video *v = (Video *)(uintptr_t)*hVideo;
    if (!v) return SYY_SDK_NO_INIT;
    video_free(v);
    *hVideo = 0;
    return SYY_NO_ERROR;
}

void GetGPUInfo(GPUInfo *info) { ris_gpu_info(info, 1); }

/* The valid region of the frame: the bounding box of what is not black. */
void ImageValidation(BUAnalysisResult *pResult, CImage cImage, int keypointNum, int cropSize, int threshold)
{
    BUAnalysisResult r;
    ris_predict(cImage.pData, cImage.nWidth, cImage.nHeight, cImage.nChannels, &r);
    pResult->rCropRect = r.rCropRect;
}
