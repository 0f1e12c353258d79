/* Stand-in for the device and AI-analysis SDKs (shared part): the structures the C# wrappers
 * declare, PNG files in and out, the frame folder that stands in for a device, and the
 * dark-region "analysis". Not the makers' libraries. */
#ifndef RISSDK_H
#define RISSDK_H
#include <stdint.h>

#define MAX_LESSIONS 32
#define LT_AILT_LESION 7            /* LessionType.AILT_Lesion */
#define SIM_DISSIMILAR 0
#define SIM_SIMILAR 1

enum { SYY_NO_ERROR = 0, SYY_SDK_REPEAT_INIT = 1, SYY_SDK_NO_INIT = 2, SYY_SYS_ERROR = 10,
       SYY_NO_IMPLEMENTION = 11, SYY_VIDEO_END_FRAME = 20 };

typedef struct { int x, y, w, h; } Rect;
typedef struct { unsigned char *pData; int nWidth, nHeight, nChannels; } CImage;
typedef struct {
    Rect rCropRect;
    int nLessionsCount;
    Rect LessionRects[MAX_LESSIONS];
    int LessionTypes[MAX_LESSIONS];
    int nSimilarity;
} BUAnalysisResult;
typedef struct { char *name; double memory; } GPUInfo;
typedef struct {
    char *strHospitalID;
    int nFlag_Details, nFlag_CLS_MT, nFlag_CLS_LG, nFlag_CLS_BT, nFlag_CLS_CT, nFlag_CLS_HP,
        nFlag_CLS_JJ, nFlag_LOrR, nFlag_LSCurve, nMinW_CT, nMinH_CT, nMinW_BT, nMinH_BT;
    double nHEquivalent, nVEquivalent, nRatio;
} BUDrawStructure;
typedef struct { int nFeatureNums, nFlagBreast, nFlagColor, nFlagDouble, nIdxThread; } BUAnalysisParams;

/* An analysis engine instance: the handle the wrappers pass around is a pointer to one. */
typedef struct {
    int initialised;
    BUAnalysisResult last;
    char patient[4][128];
    char lrFlags[16];
} Engine;

/* A device: the frame buffer it lends out through CImage, and where its frames come from. */
typedef struct {
    int width, height, frozen;
    unsigned char *buf;
    long frameNo;
} Device;

/* PNG files as 3-channel BGR buffers (malloc'ed). */
unsigned char *ris_png_load(const char *path, int *w, int *h);
int ris_png_save(const char *path, const unsigned char *bgr, int w, int h, int stride, int channels);
/* Frame source: next frame of the folder named by RIS_FRAME_FOLDER, scaled to w x h, or a
 * generated frame when the folder has no PNG. */
void ris_next_frame(unsigned char *bgr, int w, int h, long frameNo);
int ris_folder_frame_count(void);
char **ris_list_pngs(const char *dir, int *n);
/* Analysis: valid region and dark regions of a frame. */
void ris_predict(const unsigned char *data, int w, int h, int channels, BUAnalysisResult *r);
void ris_mark_similarity(Engine *e, BUAnalysisResult *r);
void ris_draw_rect(unsigned char *data, int w, int h, int channels, Rect r, int thick,
                   unsigned char b, unsigned char g, unsigned char rr);
uint64_t ris_engine_new(void);
Device *ris_device_new(int w, int h);


/* Engine entry points shared by the analysis libraries. */
int ris_engine_init(uint64_t *hHandle);
int ris_engine_release(uint64_t *hHandle);
int ris_engine_predict(uint64_t hHandle, const CImage *img, BUAnalysisResult *r);
int ris_engine_predict_file(uint64_t hHandle, const char *path, BUAnalysisResult *r);
/* What the machine has: the GPU (gpu != 0; none: empty name, no memory) or the CPU and memory. */
void ris_gpu_info(GPUInfo *info, int gpu);
#endif
