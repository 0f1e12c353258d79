/* Stand-in for the medical image filter library (MedAnalysis): FilterImage analyses a PNG file
 * and answers how many lesions (dark regions in its valid region) it shows, -1 when the file
 * can't be read. Not the maker's code. */
#include "rissdk.h"
#include <stdlib.h>

int FilterImage(const char *strFile, const char *strHospitalID)
{
    int w, h;
    unsigned char *buf = ris_png_load(strFile, &w, &h);
    if (!buf) return -1;
    BUAnalysisResult r;
    ris_predict(buf, w, h, 3, &r);
    free(buf);
    return r.nLessionsCount;
}
