namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// Hospitals that some code treats in their own way; every other one is General.
    /// </summary>
    public enum enmHospital
    {
        General,
        欧阳学强医院,
        河源市
    }
}
