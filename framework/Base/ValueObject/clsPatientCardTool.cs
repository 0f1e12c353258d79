namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// Patient card numbers as registration issues them: ten digits, zero-padded on the left.
    /// </summary>
    public static class clsPatientCardTool
    {
        public const int CardLength = 10;

        /// <summary>
        /// A card number typed with fewer digits gets its leading zeros ("123" gives
        /// "0000000123"); anything that is not all digits is returned trimmed, as typed.
        /// </summary>
        public static string m_strGetPatientCard(string p_strCard)
        {
            string strCard = (p_strCard ?? "").Trim();
            if (strCard.Length == 0 || strCard.Length >= CardLength) return strCard;
            foreach (char c in strCard)
            {
                if (c < '0' || c > '9') return strCard;
            }
            return strCard.PadLeft(CardLength, '0');
        }
    }
}
