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
    }
}
