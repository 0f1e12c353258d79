/*
 * Pins the registration rules with table-driven cases and one database round trip. The ID check
 * fills a birth date and gender code only for a valid number; the age text falls back from years
 * to months to days; card numbers are padded to ten digits. The last test quick-adds two patients
 * and finds them by card, mobile and ID number, with a miss giving null or 0.
 */
using System;
using System.Data;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Opd.Register.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// The rules registration rests on: the ID card check that gives birth date and sex, the
    /// age written from a birth date, the patient card number, and the quick add of a patient.
    /// </summary>
    public class RegistrationRulesTests
    {
        [Theory]
        [InlineData("11010519491231002X", true, "1949-12-31", 1)]
        [InlineData("11010519491231002x", true, "1949-12-31", 1)]
        [InlineData("440306199003151232", true, "1990-03-15", 0)]
        [InlineData("440306900315123", true, "1990-03-15", 0)]
        [InlineData("110105194912310021", false, "", -1)]
        [InlineData("110105194913310029", false, "", -1)]
        [InlineData("11010520300101001X", false, "", -1)]
        [InlineData("4403061990031512", false, "", -1)]
        public void IdentityCard_GivesBirthAndSexOnlyWhenValid(string p_strID, bool p_blnValid, string p_strBirth, int p_intGender)
        {
            string strBirth = "";
            int intGender = -1;
            // Starting from "" and -1 shows that invalid numbers leave both outputs unchanged.
            Assert.Equal(p_blnValid, clsCommon.m_blnIdentityCardChecking(p_strID, ref strBirth, ref intGender));
            Assert.Equal(p_strBirth, strBirth);
            Assert.Equal(p_intGender, intGender);
        }

        [Theory]
        [InlineData("1990-03-15", "2024-03-15", "34岁")]
        [InlineData("1990-03-15 08:30:00", "2024-03-14", "33岁")]
        [InlineData("2024-01-31", "2024-03-30", "1个月")]
        [InlineData("2024-03-01", "2024-03-20", "19天")]
        [InlineData("2024-03-21", "2024-03-20", "")]
        [InlineData("无", "2024-03-20", "")]
        public void Age_CountsWholeYearsMonthsOrDays(string p_strBirth, string p_strNow, string p_strAge)
        {
            Assert.Equal(p_strAge, clsCalculateAge.m_strCalAge(p_strBirth, DateTime.Parse(p_strNow), enmHospital.General));
        }

        [Theory]
        [InlineData(" 123 ", "0000000123")]
        [InlineData("0000000123", "0000000123")]
        [InlineData("A123", "A123")]
        public void PatientCard_IsZeroPaddedToTenDigits(string p_strTyped, string p_strCard)
        {
            Assert.Equal(p_strCard, clsPatientCardTool.m_strGetPatientCard(p_strTyped));
        }

        [Fact]
        public void QuickAddPatient_IsFoundByMobileAndIDCard()
        {
            Assert.NotNull(clsTestSession.Main);
            // Card rows go first because they are found through the patients' mobiles, which the
            // next delete removes.
            clsDbHelper.Execute("delete from t_bse_patientcard where patientid_chr in (select patientid_chr from t_bse_patient where mobile_vchr in ('13812340001', '13812340002'))");
            clsDbHelper.Execute("delete from t_bse_patient where mobile_vchr in ('13812340001', '13812340002')");
            string strCard1 = "", strCard2 = "";
            clsController_Patient objCtl = new clsController_Patient();
            Assert.Equal(1, objCtl.m_lngQuickAddNewPatient("0001", "13812340001", "440306199003151232", "测试甲", "男", new DateTime(1990, 3, 15), ref strCard1));
            // The second patient has no ID number; the returned card numbers differ and the first
            // is already padded.
            Assert.Equal(1, objCtl.m_lngQuickAddNewPatient("0001", "13812340002", "", "测试乙", "女", new DateTime(1991, 1, 1), ref strCard2));
            Assert.NotEqual(strCard1, strCard2);
            Assert.Equal(strCard1, clsPatientCardTool.m_strGetPatientCard(strCard1));
            var dtb = clsDbHelper.Query("select p.name_vchr, p.mobile_vchr, p.sex_chr from t_bse_patientcard c join t_bse_patient p on p.patientid_chr = c.patientid_chr where c.patientcardid_chr = ?", strCard1);
            Assert.Equal("测试甲", dtb.Rows[0]["name_vchr"]);
            Assert.Equal("13812340001", dtb.Rows[0]["mobile_vchr"]);
            Assert.Equal("男", dtb.Rows[0]["sex_chr"]);

            clsUcl_PatientInfoSearch ctlSearch = new clsUcl_PatientInfoSearch();
            Assert.NotNull(ctlSearch.m_mthSetPatientMobile(0, 0, "13812340001"));
            Assert.Equal(1, ctlSearch.RowsCount);
            Assert.Equal("测试甲", ((DataTable)ctlSearch.m_dgvData.DataSource).Rows[0]["patientname"]);
            Assert.Null(ctlSearch.m_mthSetPatientMobile(0, 0, "13912340000"));
            Assert.Equal(0, ctlSearch.RowsCount);
            string strID, strName, strTel, strAge, strCard, strDate;
            // By ID number, strAge receives the birth date rather than an age text.
            Assert.Equal(1, ctlSearch.m_lngGetPatientBaseInfoByIDCard("440306199003151232", out strID, out strName, out strTel, out strAge, out strCard, out strDate));
            Assert.Equal(new[] { "测试甲", "13812340001", strCard1 }, new[] { strName, strTel, strCard });
            Assert.Equal("1990-03-15", strAge);
            Assert.Equal(0, ctlSearch.m_lngGetPatientBaseInfo("13912340000", out strID, out strName, out strTel, out strAge, out strCard, out strDate));
        }
    }
}
