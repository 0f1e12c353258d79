/* Stand-in for the YOLOX inference library (YOLOXPredictSDK_x64.dll): "prediction" reports the
 * dark regions inside the frame's valid region as lesions. Not the maker's code. */
#include "rissdk.h"

int GetYOLOXInstance(uint64_t *hHandle) { if (*hHandle) return SYY_SDK_REPEAT_INIT; *hHandle = ris_engine_new(); return SYY_NO_ERROR; }
int InitYOLOXModule(uint64_t *hHandle) { return ris_engine_init(hHandle); }
int ReleaseYOLOXInstance(uint64_t *hHandle) { return ris_engine_release(hHandle); }
int YOLOXPredict(uint64_t hHandle, CImage cImage, BUAnalysisResult *pResult, int probeFlags)
{ return ris_engine_predict(hHandle, &cImage, pResult); }
int YOLOXPredictFromFile(uint64_t hHandle, const char *filePath, BUAnalysisResult *pResult, int probeFlags)
{ return ris_engine_predict_file(hHandle, filePath, pResult); }
