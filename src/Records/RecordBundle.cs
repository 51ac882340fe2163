/*
 * Holds six lists of AddressRecord objects and seventy-seven separate string values for other code
 * to fill and read; nothing here computes, checks or converts anything. Each field has its own Set
 * and Get method pair, and no pair touches another pair's field, so values can be written and read
 * in any order and any number of times. A new instance made through the empty parameterless
 * constructor starts with every field null, and each getter returns null until its setter has run.
 * The last value written to a field wins, and earlier values are simply replaced.
 */
using System.Collections.Generic;

namespace App.Records
{
    /// <summary>
    /// State lives only in private instance fields, with no static members, so nothing is shared
    /// between instances. Every read and write from outside goes through the named Set and Get
    /// methods.
    /// </summary>
    public class RecordBundle
    {
        // Fields
        private List<AddressRecord> firstList;
        private List<AddressRecord> secondList;
        private List<AddressRecord> thirdList;
        private List<AddressRecord> fourthList;
        private List<AddressRecord> fifthList;
        private List<AddressRecord> sixthList;
        /// <summary>
        /// The string fields text01 through text77 are independent slots, and no relation among
        /// them is enforced; since .NET strings are immutable, a string shared with a caller cannot
        /// change what a field holds, unlike the lists above.
        /// </summary>
        private string text01;
        private string text02;
        private string text03;
        private string text04;
        private string text05;
        private string text06;
        private string text07;
        private string text08;
        private string text09;
        private string text10;
        private string text11;
        private string text12;
        private string text13;
        private string text14;
        private string text15;
        private string text16;
        private string text17;
        private string text18;
        private string text19;
        private string text20;
        private string text21;
        private string text22;
        private string text23;
        private string text24;
        private string text25;
        private string text26;
        private string text27;
        private string text28;
        private string text29;
        private string text30;
        private string text31;
        private string text32;
        private string text33;
        private string text34;
        private string text35;
        private string text36;
        private string text37;
        private string text38;
        private string text39;
        private string text40;
        private string text41;
        private string text42;
        private string text43;
        private string text44;
        private string text45;
        private string text46;
        private string text47;
        private string text48;
        private string text49;
        private string text50;
        private string text51;
        private string text52;
        private string text53;
        private string text54;
        private string text55;
        private string text56;
        private string text57;
        private string text58;
        private string text59;
        private string text60;
        private string text61;
        private string text62;
        private string text63;
        private string text64;
        private string text65;
        private string text66;
        private string text67;
        private string text68;
        private string text69;
        private string text70;
        private string text71;
        private string text72;
        private string text73;
        private string text74;
        private string text75;
        private string text76;
        private string text77;

        /// <summary>
        /// Stores the caller's list reference as is, with no null check and no defensive copy.
        /// Passing null clears the slot, and passing the same list to two setters makes both slots
        /// share one instance. For example, SetFirstList(a) followed by a.Add(r) leaves
        /// GetFirstList().Count one higher than it was before the Add.
        /// </summary>
        public void SetFirstList(List<AddressRecord> value)
        {
            this.firstList = value;
        }

        /// <summary>
        /// Returns the stored reference itself. It returns null when SetFirstList has not been
        /// called or was last called with null, so callers that index or enumerate the result need
        /// to handle that case.
        /// </summary>
        public List<AddressRecord> GetFirstList()
        {
            return this.firstList;
        }

        /// <summary>
        /// Follows the same pattern as the first list. The six list slots are separate fields, so
        /// setting this one leaves firstList and the others unchanged, even when they happen to
        /// hold the same records.
        /// </summary>
        public void SetSecondList(List<AddressRecord> value)
        {
            this.secondList = value;
        }

        public List<AddressRecord> GetSecondList()
        {
            return this.secondList;
        }

        public void SetThirdList(List<AddressRecord> value)
        {
            this.thirdList = value;
        }

        public List<AddressRecord> GetThirdList()
        {
            return this.thirdList;
        }

        public void SetFourthList(List<AddressRecord> value)
        {
            this.fourthList = value;
        }

        public List<AddressRecord> GetFourthList()
        {
            return this.fourthList;
        }

        public void SetFifthList(List<AddressRecord> value)
        {
            this.fifthList = value;
        }

        public List<AddressRecord> GetFifthList()
        {
            return this.fifthList;
        }

        public void SetSixthList(List<AddressRecord> value)
        {
            this.sixthList = value;
        }

        /// <summary>
        /// Like the other list getters, this hands back the live stored list, so changes made
        /// through it alter what the next GetSixthList call sees.
        /// </summary>
        public List<AddressRecord> GetSixthList()
        {
            return this.sixthList;
        }

        /// <summary>
        /// Accepts any string, including null and the empty string, without trimming or validation;
        /// a later GetText01 returns exactly the value passed.
        /// </summary>
        public void SetText01(string value)
        {
            this.text01 = value;
        }

        /// <summary>
        /// Returns null, not an empty string, until SetText01 has been called, because the field is
        /// never initialised.
        /// </summary>
        public string GetText01()
        {
            return this.text01;
        }

        public void SetText02(string value)
        {
            this.text02 = value;
        }

        public string GetText02()
        {
            return this.text02;
        }

        public void SetText03(string value)
        {
            this.text03 = value;
        }

        public string GetText03()
        {
            return this.text03;
        }

        public void SetText04(string value)
        {
            this.text04 = value;
        }

        public string GetText04()
        {
            return this.text04;
        }

        public void SetText05(string value)
        {
            this.text05 = value;
        }

        public string GetText05()
        {
            return this.text05;
        }

        public void SetText06(string value)
        {
            this.text06 = value;
        }

        public string GetText06()
        {
            return this.text06;
        }

        public void SetText07(string value)
        {
            this.text07 = value;
        }

        public string GetText07()
        {
            return this.text07;
        }

        public void SetText08(string value)
        {
            this.text08 = value;
        }

        public string GetText08()
        {
            return this.text08;
        }

        public void SetText09(string value)
        {
            this.text09 = value;
        }

        public string GetText09()
        {
            return this.text09;
        }

        public void SetText10(string value)
        {
            this.text10 = value;
        }

        public string GetText10()
        {
            return this.text10;
        }

        public void SetText11(string value)
        {
            this.text11 = value;
        }

        public string GetText11()
        {
            return this.text11;
        }

        public void SetText12(string value)
        {
            this.text12 = value;
        }

        public string GetText12()
        {
            return this.text12;
        }

        public void SetText13(string value)
        {
            this.text13 = value;
        }

        public string GetText13()
        {
            return this.text13;
        }

        public void SetText14(string value)
        {
            this.text14 = value;
        }

        public string GetText14()
        {
            return this.text14;
        }

        public void SetText15(string value)
        {
            this.text15 = value;
        }

        public string GetText15()
        {
            return this.text15;
        }

        public void SetText16(string value)
        {
            this.text16 = value;
        }

        public string GetText16()
        {
            return this.text16;
        }

        public void SetText17(string value)
        {
            this.text17 = value;
        }

        public string GetText17()
        {
            return this.text17;
        }

        public void SetText18(string value)
        {
            this.text18 = value;
        }

        public string GetText18()
        {
            return this.text18;
        }

        public void SetText19(string value)
        {
            this.text19 = value;
        }

        public string GetText19()
        {
            return this.text19;
        }

        public void SetText20(string value)
        {
            this.text20 = value;
        }

        public string GetText20()
        {
            return this.text20;
        }

        public void SetText21(string value)
        {
            this.text21 = value;
        }

        public string GetText21()
        {
            return this.text21;
        }

        public void SetText22(string value)
        {
            this.text22 = value;
        }

        public string GetText22()
        {
            return this.text22;
        }

        public void SetText23(string value)
        {
            this.text23 = value;
        }

        public string GetText23()
        {
            return this.text23;
        }

        public void SetText24(string value)
        {
            this.text24 = value;
        }

        public string GetText24()
        {
            return this.text24;
        }

        public void SetText25(string value)
        {
            this.text25 = value;
        }

        public string GetText25()
        {
            return this.text25;
        }

        public void SetText26(string value)
        {
            this.text26 = value;
        }

        public string GetText26()
        {
            return this.text26;
        }

        public void SetText27(string value)
        {
            this.text27 = value;
        }

        public string GetText27()
        {
            return this.text27;
        }

        public void SetText28(string value)
        {
            this.text28 = value;
        }

        public string GetText28()
        {
            return this.text28;
        }

        public void SetText29(string value)
        {
            this.text29 = value;
        }

        public string GetText29()
        {
            return this.text29;
        }

        public void SetText30(string value)
        {
            this.text30 = value;
        }

        public string GetText30()
        {
            return this.text30;
        }

        public void SetText31(string value)
        {
            this.text31 = value;
        }

        public string GetText31()
        {
            return this.text31;
        }

        public void SetText32(string value)
        {
            this.text32 = value;
        }

        public string GetText32()
        {
            return this.text32;
        }

        public void SetText33(string value)
        {
            this.text33 = value;
        }

        public string GetText33()
        {
            return this.text33;
        }

        public void SetText34(string value)
        {
            this.text34 = value;
        }

        public string GetText34()
        {
            return this.text34;
        }

        public void SetText35(string value)
        {
            this.text35 = value;
        }

        public string GetText35()
        {
            return this.text35;
        }

        public void SetText36(string value)
        {
            this.text36 = value;
        }

        public string GetText36()
        {
            return this.text36;
        }

        public void SetText37(string value)
        {
            this.text37 = value;
        }

        public string GetText37()
        {
            return this.text37;
        }

        public void SetText38(string value)
        {
            this.text38 = value;
        }

        public string GetText38()
        {
            return this.text38;
        }

        public void SetText39(string value)
        {
            this.text39 = value;
        }

        public string GetText39()
        {
            return this.text39;
        }

        public void SetText40(string value)
        {
            this.text40 = value;
        }

        public string GetText40()
        {
            return this.text40;
        }

        public void SetText41(string value)
        {
            this.text41 = value;
        }

        public string GetText41()
        {
            return this.text41;
        }

        public void SetText42(string value)
        {
            this.text42 = value;
        }

        public string GetText42()
        {
            return this.text42;
        }

        public void SetText43(string value)
        {
            this.text43 = value;
        }

        public string GetText43()
        {
            return this.text43;
        }

        public void SetText44(string value)
        {
            this.text44 = value;
        }

        public string GetText44()
        {
            return this.text44;
        }

        public void SetText45(string value)
        {
            this.text45 = value;
        }

        public string GetText45()
        {
            return this.text45;
        }

        public void SetText46(string value)
        {
            this.text46 = value;
        }

        public string GetText46()
        {
            return this.text46;
        }

        public void SetText47(string value)
        {
            this.text47 = value;
        }

        public string GetText47()
        {
            return this.text47;
        }

        public void SetText48(string value)
        {
            this.text48 = value;
        }

        public string GetText48()
        {
            return this.text48;
        }

        public void SetText49(string value)
        {
            this.text49 = value;
        }

        public string GetText49()
        {
            return this.text49;
        }

        public void SetText50(string value)
        {
            this.text50 = value;
        }

        public string GetText50()
        {
            return this.text50;
        }

        public void SetText51(string value)
        {
            this.text51 = value;
        }

        public string GetText51()
        {
            return this.text51;
        }

        public void SetText52(string value)
        {
            this.text52 = value;
        }

        public string GetText52()
        {
            return this.text52;
        }

        public void SetText53(string value)
        {
            this.text53 = value;
        }

        public string GetText53()
        {
            return this.text53;
        }

        public void SetText54(string value)
        {
            this.text54 = value;
        }

        public string GetText54()
        {
            return this.text54;
        }

        public void SetText55(string value)
        {
            this.text55 = value;
        }

        public string GetText55()
        {
            return this.text55;
        }

        public void SetText56(string value)
        {
            this.text56 = value;
        }

        public string GetText56()
        {
            return this.text56;
        }

        public void SetText57(string value)
        {
            this.text57 = value;
        }

        public string GetText57()
        {
            return this.text57;
        }

        public void SetText58(string value)
        {
            this.text58 = value;
        }

        public string GetText58()
        {
            return this.text58;
        }

        public void SetText59(string value)
        {
            this.text59 = value;
        }

        public string GetText59()
        {
            return this.text59;
        }

        public void SetText60(string value)
        {
            this.text60 = value;
        }

        public string GetText60()
        {
            return this.text60;
        }

        public void SetText61(string value)
        {
            this.text61 = value;
        }

        public string GetText61()
        {
            return this.text61;
        }

        public void SetText62(string value)
        {
            this.text62 = value;
        }

        public string GetText62()
        {
            return this.text62;
        }

        public void SetText63(string value)
        {
            this.text63 = value;
        }

        public string GetText63()
        {
            return this.text63;
        }

        public void SetText64(string value)
        {
            this.text64 = value;
        }

        public string GetText64()
        {
            return this.text64;
        }

        public void SetText65(string value)
        {
            this.text65 = value;
        }

        public string GetText65()
        {
            return this.text65;
        }

        public void SetText66(string value)
        {
            this.text66 = value;
        }

        public string GetText66()
        {
            return this.text66;
        }

        public void SetText67(string value)
        {
            this.text67 = value;
        }

        public string GetText67()
        {
            return this.text67;
        }

        public void SetText68(string value)
        {
            this.text68 = value;
        }

        public string GetText68()
        {
            return this.text68;
        }

        public void SetText69(string value)
        {
            this.text69 = value;
        }

        public string GetText69()
        {
            return this.text69;
        }

        public void SetText70(string value)
        {
            this.text70 = value;
        }

        public string GetText70()
        {
            return this.text70;
        }

        public void SetText71(string value)
        {
            this.text71 = value;
        }

        public string GetText71()
        {
            return this.text71;
        }

        public void SetText72(string value)
        {
            this.text72 = value;
        }

        public string GetText72()
        {
            return this.text72;
        }

        public void SetText73(string value)
        {
            this.text73 = value;
        }

        public string GetText73()
        {
            return this.text73;
        }

        public void SetText74(string value)
        {
            this.text74 = value;
        }

        public string GetText74()
        {
            return this.text74;
        }

        public void SetText75(string value)
        {
            this.text75 = value;
        }

        public string GetText75()
        {
            return this.text75;
        }

        public void SetText76(string value)
        {
            this.text76 = value;
        }

        public string GetText76()
        {
            return this.text76;
        }

        /// <summary>
        /// This is the last of the seventy-seven string setters. It follows the same pattern as
        /// SetText01, so the same null and overwrite rules apply to every text slot.
        /// </summary>
        public void SetText77(string value)
        {
            this.text77 = value;
        }

        /// <summary>
        /// Returns text77 as last stored. An instance built with the parameterless constructor and
        /// never given a value here yields null.
        /// </summary>
        public string GetText77()
        {
            return this.text77;
        }

        // Methods

        public RecordBundle() { }
    }
}
