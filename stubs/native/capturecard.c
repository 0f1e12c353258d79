/* Stand-in for the capture card library (CaptureCard_x86/x64.dll): the "card" delivers the
 * frames of the frame folder (RIS_FRAME_FOLDER) or generated frames. Not the maker's code. */
#include "rissdk.h"
#include <stdlib.h>
#include <string.h>

int InitCaptureCard(int index, int frame_width, int frame_height, uint64_t *hHandle, CImage *cImage)
{
    if (index < 0) return SYY_SYS_ERROR;
    if (*hHandle) return SYY_SDK_REPEAT_INIT;
    Device *d = ris_device_new(frame_width, frame_height);
    *hHandle = (uint64_t)(uintptr_t)d;
    *cImage = (CImage){d->buf, d->width, d->height, 3};
    return SYY_NO_ERROR;
}

int ReleaseCaptureCard(uint64_t *hHandle)
{
    Device *d = (Device *)(uintptr_t)*hHandle;
    if (!d) return SYY_SDK_NO_INIT;
    free(d->buf); free(d);
    *hHandle = 0;
    return SYY_NO_ERROR;
}

int CaptureFrameFromCard(uint64_t hHandle, CImage *cImage)
{
    Device *d = (Device *)(uintptr_t)hHandle;
    if (!d) return SYY_SDK_NO_INIT;
    ris_next_frame(d->buf, d->width, d->height, d->frameNo++);
    *cImage = (CImage){d->buf, d->width, d->height, 3};
    return SYY_NO_ERROR;
}

/* "name*index|..." of the sources, written into the caller's buffer. */
int GetCameraDevice(char *device_name_id)
{
    strcpy(device_name_id, "RIS frame folder*0");
    return SYY_NO_ERROR;
}
