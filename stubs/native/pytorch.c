/* Stand-in for the PyTorch inference library (PytorchPredictSDK_x64.dll): "prediction" reports
 * the dark regions inside the frame's valid region as lesions. Not the maker's code. */
#include "rissdk.h"

int GetPytorchInstance(uint64_t *hHandle) { if (*hHandle) return SYY_SDK_REPEAT_INIT; *hHandle = ris_engine_new(); return SYY_NO_ERROR; }
int InitPytorchModule(uint64_t *hHandle) { return ris_engine_init(hHandle); }
int InitPytorchModuleEx(uint64_t *hHandle) { return ris_engine_init(hHandle); }
int InitPytorchModule4Probe(uint64_t *hHandle) { return ris_engine_init(hHandle); }
int ReleasePytorch(uint64_t *hHandle) { return ris_engine_release(hHandle); }
int PytorchPredict(uint64_t hHandle, CImage cImage, BUAnalysisResult *pResult, int validFlags)
{ return ris_engine_predict(hHandle, &cImage, pResult); }
int PytorchPredictFromFile(uint64_t hHandle, const char *filePath, BUAnalysisResult *pResult, int validFlags)
{ return ris_engine_predict_file(hHandle, filePath, pResult); }
/* The image is analysed; without image data the file is. */
int PytorchPredictEx(uint64_t hHandle, CImage cImage, const char *filePath, BUAnalysisResult *pResult)
{ return cImage.pData ? ris_engine_predict(hHandle, &cImage, pResult) : ris_engine_predict_file(hHandle, filePath, pResult); }
