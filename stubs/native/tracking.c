/* Stand-in for the probe-tracking camera library (TrackingDll.dll). The "camera" shows the frames
 * of the folder RIS_TRACK_FOLDER, or a generated view of a coloured probe label circling over the
 * patient; the probe position is the centre of the pixels inside the label's saturation/value
 * range within the ROI, drawn on a 360 x 360 clock picture. Frames come with 4 bytes a pixel (B, G,
 * R, 255): the caller wraps them as 24-bit bitmaps, which libgdiplus reads so. Not the maker's
 * code. */
#include "rissdk.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CAM_W 640
#define CAM_H 480
#define CLOCK 360
#define CH 4                            /* bytes a delivered pixel */

static int opened, covered, trackModel, mirrorModel, imageType, dRs, dLR, dTB, lbDown;
static int smin = 100, smax = 255, vmin = 100, vmax = 255;
static int roi[4];                      /* tlx, tly, brx, bry; all 0: the whole frame */
static int posX, posY;                  /* last probe position on the clock picture */
static long frameNo;
static unsigned char camera[CAM_W * CAM_H * CH], clockImg[CLOCK * CLOCK * CH];

static void next_camera_frame(void)
{
    int n;
    char **names = ris_list_pngs(getenv("RIS_TRACK_FOLDER"), &n);
    int ok = 0;
    if (n > 0) {
        int w, h;
        unsigned char *src = ris_png_load(names[frameNo % n], &w, &h);
        if (src) {
            for (int y = 0; y < CAM_H; y++)
                for (int x = 0; x < CAM_W; x++)
                    memcpy(camera + ((size_t)y * CAM_W + x) * CH, src + ((size_t)(y * h / CAM_H) * w + x * w / CAM_W) * 3, 3);
            free(src);
            ok = 1;
        }
    }
    for (int i = 0; i < n; i++) free(names[i]);
    free(names);
    if (ok) return;
    double a = frameNo * 0.05;
    int lx = CAM_W / 2 + (int)(150 * cos(a)), ly = CAM_H / 2 + (int)(150 * sin(a));
    for (int y = 0; y < CAM_H; y++)
        for (int x = 0; x < CAM_W; x++) {
            unsigned char *p = camera + ((size_t)y * CAM_W + x) * CH;
            int skin = 150 + (x + y) * 60 / (CAM_W + CAM_H);
            p[0] = (unsigned char)(skin - 40); p[1] = (unsigned char)(skin - 20); p[2] = (unsigned char)skin;
            if ((x - lx) * (x - lx) + (y - ly) * (y - ly) < 18 * 18) { p[0] = 40; p[1] = 200; p[2] = 40; }
        }
}

/* Centre of the label pixels within the ROI, mapped onto the clock picture; 0,0 when none. */
static void locate_probe(void)
{
    int x0 = 0, y0 = 0, x1 = CAM_W, y1 = CAM_H;
    if (roi[2] > roi[0] && roi[3] > roi[1]) { x0 = roi[0]; y0 = roi[1]; x1 = roi[2] < CAM_W ? roi[2] : CAM_W; y1 = roi[3] < CAM_H ? roi[3] : CAM_H; }
    long sx = 0, sy = 0, n = 0;
    for (int y = y0; y < y1; y++)
        for (int x = x0; x < x1; x++) {
            unsigned char *p = camera + ((size_t)y * CAM_W + x) * CH;
            int mx = p[0], mn = p[0];
            for (int k = 1; k < 3; k++) { if (p[k] > mx) mx = p[k]; if (p[k] < mn) mn = p[k]; }
            int s = mx ? (mx - mn) * 255 / mx : 0;
            if (s >= smin && s <= smax && mx >= vmin && mx <= vmax) { sx += x; sy += y; n++; }
        }
    if (!n) { posX = posY = 0; return; }
    int cx = (int)(sx / n - x0) * CLOCK / (x1 - x0), cy = (int)(sy / n - y0) * CLOCK / (y1 - y0);
    if (mirrorModel & 1) cx = CLOCK - 1 - cx;
    if (mirrorModel & 2) cy = CLOCK - 1 - cy;
    cx += dLR; cy += dTB;
    double r = hypot(cx - CLOCK / 2, cy - CLOCK / 2);
    if (r > 0 && dRs) { cx = CLOCK / 2 + (int)((cx - CLOCK / 2) * (r + dRs) / r); cy = CLOCK / 2 + (int)((cy - CLOCK / 2) * (r + dRs) / r); }
    posX = cx < 1 ? 1 : cx >= CLOCK ? CLOCK - 1 : cx;
    posY = cy < 1 ? 1 : cy >= CLOCK ? CLOCK - 1 : cy;
}

static void dot(unsigned char *img, int w, int h, int ch, int cx, int cy, int r, unsigned char b, unsigned char g, unsigned char rr)
{
    for (int y = cy - r; y <= cy + r; y++)
        for (int x = cx - r; x <= cx + r; x++)
            if (x >= 0 && y >= 0 && x < w && y < h && (x - cx) * (x - cx) + (y - cy) * (y - cy) <= r * r) {
                unsigned char *p = img + ((size_t)y * w + x) * ch; p[0] = b; p[1] = g; p[2] = rr;
            }
}

/* The clock picture: a white face with a ring and twelve hour marks, and the probe dot. */
static void draw_clock(void)
{
    memset(clockImg, 255, sizeof clockImg);
    for (int i = 0; i < 720; i++) {
        double a = i * M_PI / 360;
        dot(clockImg, CLOCK, CLOCK, CH, CLOCK / 2 + (int)(160 * cos(a)), CLOCK / 2 + (int)(160 * sin(a)), 1, 90, 90, 90);
    }
    for (int hr = 0; hr < 12; hr++) {
        double a = hr * M_PI / 6;
        dot(clockImg, CLOCK, CLOCK, CH, CLOCK / 2 + (int)(145 * cos(a)), CLOCK / 2 + (int)(145 * sin(a)), imageType ? 4 : 3, 90, 90, 90);
    }
    dot(clockImg, CLOCK, CLOCK, CH, CLOCK / 2, CLOCK / 2, 5, 120, 120, 120);
    if (posX || posY) dot(clockImg, CLOCK, CLOCK, CH, posX, posY, 8, 0, 0, 230);
}

int OpenCamera(int port) { if (port < 0) return 0; opened = 1; frameNo = 0; memset(camera, 255, sizeof camera); return 1; }
int CloseCamera(void) { opened = 0; return 1; }
int GetCameraStatus(void) { return opened; }
int IsDeviceBeUsed(const char *strDeviceName) { return 0; }
void GetCameraDevice(char *device_name_id) { strcpy(device_name_id, "RIS tracking camera*0"); }
void LBPress(void) { lbDown = 1; }
void LBRelease(void) { lbDown = 0; }
void SetROIRect(int tlx, int tly, int brx, int bry) { roi[0] = tlx; roi[1] = tly; roi[2] = brx; roi[3] = bry; }
void SetTrackModel(unsigned int type) { trackModel = (int)type; }
void SetMirrorModel(unsigned int type) { mirrorModel = (int)type; }
void SetDeltaValue(int r, int lr, int tb) { dRs = r; dLR = lr; dTB = tb; }
void ResetAll(void) { memset(roi, 0, sizeof roi); dRs = dLR = dTB = 0; covered = 0; smin = vmin = 100; smax = vmax = 255; }
/* 1: the probe is covered, keep the last position; 0: track again. */
void CalcCovered(int updown) { covered = updown; }
void SetLabelHSV(int a, int b, int c, int d) { smin = a; smax = b; vmin = c; vmax = d; }
void SetLabelHSV_New(int hmin, int hmax, int a, int b, int c, int d) { SetLabelHSV(a, b, c, d); }
void SetHSVFinished(void) { if (opened) locate_probe(); }
void TrackImageType(int iClockType) { imageType = iClockType; }

unsigned char *GetRealTimeFrame(int *width, int *height, int *step)
{
    *width = CAM_W; *height = CAM_H; *step = CAM_W * CH;
    if (!opened) return NULL;
    next_camera_frame();
    frameNo++;
    if (!covered) locate_probe();
    if (roi[2] > roi[0] && roi[3] > roi[1])
        ris_draw_rect(camera, CAM_W, CAM_H, CH, (Rect){roi[0], roi[1], roi[2] - roi[0], roi[3] - roi[1]}, 2, 0, 0, 255);
    return camera;
}

/* type 0: the clock picture with the probe position; otherwise the camera frame. */
unsigned char *GetFrameToSave(int *width, int *height, int *step, int type)
{
    if (type) { *width = CAM_W; *height = CAM_H; *step = CAM_W * CH; return camera; }
    draw_clock();
    *width = CLOCK; *height = CLOCK; *step = CLOCK * CH;
    return clockImg;
}

void GetProbeSituation(int *px, int *py, int *mirror_type) { *px = posX; *py = posY; *mirror_type = mirrorModel; }

void SaveImage(const char *p_strPath, int p_intType)
{
    int w, h, step;
    unsigned char *img = GetFrameToSave(&w, &h, &step, p_intType);
    ris_png_save(p_strPath, img, w, h, step, CH);
}

/* Marks the probe at px,py on a saved clock picture; the unmarked picture is kept beside it as
 * <file>.unmarked for RestoreTrackImage. */
void RemarkTrackImage(const char *strFile, int intType, int px, int py, int mirror_type)
{
    int w, h;
    char keep[4096];
    snprintf(keep, sizeof keep, "%s.unmarked", strFile);
    unsigned char *img = ris_png_load(keep, &w, &h);
    if (!img) {
        img = ris_png_load(strFile, &w, &h);
        if (!img) return;
        ris_png_save(keep, img, w, h, w * 3, 3);
    }
    if (px || py) dot(img, w, h, 3, px, py, intType ? 10 : 8, 0, 0, 230);
    ris_png_save(strFile, img, w, h, w * 3, 3);
    free(img);
}

void RestoreTrackImage(const char *strFile)
{
    char keep[4096];
    snprintf(keep, sizeof keep, "%s.unmarked", strFile);
    if (!rename(keep, strFile)) return;
}
