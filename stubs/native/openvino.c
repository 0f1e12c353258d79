/* Stand-in for the OpenVINO inference library (OpenVINOPredictSDK_x64.dll), which runs on the
 * CPU: "prediction" reports the dark regions inside the frame's valid region as lesions, and
 * GetGPUInfo reports the CPU and its memory (MB). Not the maker's code. */
#include "rissdk.h"

void GetGPUInfo(GPUInfo *info) { ris_gpu_info(info, 0); }
int GetOpenVINOInstance(uint64_t *hHandle) { if (*hHandle) return SYY_SDK_REPEAT_INIT; *hHandle = ris_engine_new(); return SYY_NO_ERROR; }
int InitOpenVINOModule(uint64_t *hHandle) { return ris_engine_init(hHandle); }
int ReleaseOpenVINO(uint64_t *hHandle) { return ris_engine_release(hHandle); }
int OpenVINOPredict(uint64_t hHandle, CImage cImage, BUAnalysisResult *pResult, int probeFlags)
{ return ris_engine_predict(hHandle, &cImage, pResult); }
