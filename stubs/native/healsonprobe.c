/* Stand-in for the hand-held probe library (HealsonProbeSDK_x64.dll): the "probe" delivers the
 * frames of the frame folder (RIS_FRAME_FOLDER) or generated frames, with freeze and gain. Not the
 * maker's code. */
#include "rissdk.h"
#include <stdlib.h>
#include <string.h>

typedef struct { Device dev; int gain, focus; char type[32]; } Probe;

/* The wrappers declare two forms of this entry point: (width, height, handle, image) and
 * (type, width, height, handle, image). A width is a small number, a type string's address is
 * not, so the first argument tells them apart. */
int InitHealsonProbe(uintptr_t a0, uintptr_t a1, uintptr_t a2, uintptr_t a3, uintptr_t a4)
{
    int hasType = (uint32_t)a0 > 65535u;
    const char *type = hasType ? (const char *)a0 : "HD30";
    int w = (int)(hasType ? a1 : a0), h = (int)(hasType ? a2 : a1);
    uint64_t *hHandle = (uint64_t *)(hasType ? a3 : a2);
    CImage *img = (CImage *)(hasType ? a4 : a3);
    if (*hHandle) return SYY_SDK_REPEAT_INIT;
    Probe *p = calloc(1, sizeof *p);
    Device *d = ris_device_new(w, h);
    p->dev = *d; free(d);
    p->gain = 50; p->focus = 50;
    strncpy(p->type, type, sizeof p->type - 1);
    *hHandle = (uint64_t)(uintptr_t)p;
    *img = (CImage){p->dev.buf, p->dev.width, p->dev.height, 3};
    return SYY_NO_ERROR;
}

int ReleaseHealsonProbe(uint64_t *hHandle)
{
    Probe *p = (Probe *)(uintptr_t)*hHandle;
    if (!p) return SYY_SDK_NO_INIT;
    free(p->dev.buf); free(p);
    *hHandle = 0;
    return SYY_NO_ERROR;
}

int CaptureFrameFromProbe(uint64_t hHandle, CImage *cImage)
{
    Probe *p = (Probe *)(uintptr_t)hHandle;
    if (!p) return SYY_SDK_NO_INIT;
    if (!p->dev.frozen) {
        ris_next_frame(p->dev.buf, p->dev.width, p->dev.height, p->dev.frameNo++);
        if (p->gain != 50) {
            size_t n = (size_t)p->dev.width * p->dev.height * 3;
            for (size_t i = 0; i < n; i++) {
                int v = p->dev.buf[i] * (p->gain + 50) / 100;
                p->dev.buf[i] = (unsigned char)(v > 255 ? 255 : v);
            }
        }
    }
    *cImage = (CImage){p->dev.buf, p->dev.width, p->dev.height, 3};
    return SYY_NO_ERROR;
}

/* freezeFlags 1 freezes the image, 0 lets it run. */
int FreezeHealsonProbe(uint64_t hHandle, int freezeFlags)
{
    Probe *p = (Probe *)(uintptr_t)hHandle;
    if (!p) return SYY_SDK_NO_INIT;
    p->dev.frozen = freezeFlags != 0;
    return SYY_NO_ERROR;
}

int GetHealsonProbeFreezeState(uint64_t hHandle, int *freezeState)
{
    Probe *p = (Probe *)(uintptr_t)hHandle;
    if (!p) return SYY_SDK_NO_INIT;
    *freezeState = p->dev.frozen;
    return SYY_NO_ERROR;
}

int SetGain(uint64_t hHandle, int value)
{
    Probe *p = (Probe *)(uintptr_t)hHandle;
    if (!p) return SYY_SDK_NO_INIT;
    if (value < 0 || value > 100) return SYY_SYS_ERROR;
    p->gain = value;
    return SYY_NO_ERROR;
}

int SetFocus(uint64_t hHandle, int value)
{
    Probe *p = (Probe *)(uintptr_t)hHandle;
    if (!p) return SYY_SDK_NO_INIT;
    if (value < 0 || value > 100) return SYY_SYS_ERROR;
    p->focus = value;
    return SYY_NO_ERROR;
}
