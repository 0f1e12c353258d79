namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// The lesion class the analysis libraries report for each lesion rectangle.
    /// </summary>
    public enum LessionType : int
    {
        LESION_TYPE_A_SINGLE = 0,
        LESION_TYPE_B_MULTIGRAPHIC = 1,
        LESION_TYPE_C_CLUSTERED = 2,
        LESION_TYPE_D_LINEAR = 3,
        LESION_TYPE_E_SEGMENTAL = 4,
        LESION_TYPE_UNIVERSE_J = 5,
        AILT_Malignant_Tumor = 6,
        AILT_Lesion = 7,
        AILT_Nodule = 8,
        AILT_Fibroadenoma = 9,
        AILT_Cystic = 10,
        AILT_Duct_Dilation = 11,
        AILT_Lymph = 12,
        AILT_HyperPlasia = 13,
        AILT_AdeNosis = 14,
        AILT_Others = 15,
        // The names the workstation's lesion records ("CLS_xx x y w h"), report grouping and
        // thumbnails use; those with an analysis class share its value, the rest follow it.
        CLS_MT = AILT_Malignant_Tumor, CLS_BT = AILT_Lesion, CLS_JJ = AILT_Nodule, CLS_XWXL = AILT_Fibroadenoma, CLS_CT = AILT_Cystic,
        CLS_DGKZ = AILT_Duct_Dilation, CLS_LG = AILT_Lymph, CLS_HP = AILT_HyperPlasia, CLS_TP = AILT_Others, CLS_YX = 16, CLS_NO = 17,
        CLS_BV = 18, CLS_GLDZS = 19, CLS_SZL = 20, CLS_MTLBZ = 21,
        Malignant = CLS_MT, Mass = CLS_BT, SolidMass = 22, ComplexMass = 23, Cyst = CLS_CT, ComplexCyst = 24, LymphNode = CLS_LG,
        Other = CLS_TP, Inflammation = CLS_YX, Normal = CLS_NO,
        Cancer = CLS_MT, normalNode = CLS_JJ, KeyImage2 = 25, KeyImage3_1 = 26, KeyImage3_2 = 27, normalLymph = CLS_LG, normalHy = CLS_HP,
        KeyImage5 = 28, KeyImage4 = 29, KeyImage1_1 = 30,
    }
}
