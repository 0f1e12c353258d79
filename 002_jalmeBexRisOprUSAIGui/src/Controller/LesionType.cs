/*
 * Lesion classes, each tagged through FullName with a Chinese and an English name. CLS_NO,
 * labelled false positive, has the value 0, and the rest run from 1 to 8 in order.
 */
namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller
{

    public enum LesionType
    {
        [FullName("假阳", "false positive")]
        CLS_NO,
        [FullName("淋巴结", "lymph gland")]
        CLS_LG,
        [FullName("良性肿块", "benign tumor")]
        CLS_BT,
        [FullName("增生", "hyperplasia")]
        CLS_HP,
        [FullName("囊肿", "cyst")]
        CLS_CT,
        [FullName("结节", "node")]
        CLS_JJ,
        [FullName("纤维腺瘤", "fibroadenoma")]
        CLS_XWXL,
        [FullName("导管扩张", "dilated catheter")]
        CLS_DGKZ,
        [FullName("炎性", "inflammatory")]
        CLS_YX
    }
}
