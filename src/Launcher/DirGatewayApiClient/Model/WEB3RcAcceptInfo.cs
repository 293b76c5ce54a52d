/*
 * Holds one result record as a data contract: customer strings, four nullable enum choices, three
 * bool flags and a list of WEB3RcDocumentDeliverInfoUnit entries, each bound by DataMember to a
 * short wire name. Strings, enums and the list use EmitDefaultValue = false, while the three bools
 * use true, so a false flag is still written. ToString and ToJson render the object. Equals
 * compares it property by property, comparing the list entry by entry through
 * WEB3RcDocumentDeliverInfoUnit.Equals, and GetHashCode mixes the properties in that same order.
 * Validate only reports over-long strings and never changes a value.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Launcher.DirGatewayApiClient.Client;

namespace Launcher.DirGatewayApiClient.Model
{
    /// <summary>
    /// 口座開設可否結果情報
    /// </summary>
    [DataContract(Name = "WEB3RcAcceptInfo")]
    internal class WEB3RcAcceptInfo : IEquatable<WEB3RcAcceptInfo>, IValidatableObject
    {
        /// <summary>
        /// 性別
        /// </summary>
        /// <value>性別</value>
        [DataMember(Name = "sex", EmitDefaultValue = false)]
        public Sex? Sex { get; set; }
        /// <summary>
        /// 先物・OP取引
        /// </summary>
        /// <value>先物・OP取引</value>
        [DataMember(Name = "foptr", EmitDefaultValue = false)]
        public FutureOptionTrade? Foptr { get; set; }
        /// <summary>
        /// EquityFX口座
        /// </summary>
        /// <value>EquityFX口座</value>
        [DataMember(Name = "eqttp", EmitDefaultValue = false)]
        public SpecificAccountOpeningStatus? Eqttp { get; set; }
        /// <summary>
        /// MRFX口座
        /// </summary>
        /// <value>MRFX口座</value>
        [DataMember(Name = "mrttp", EmitDefaultValue = false)]
        public SpecificAccountOpeningStatus? Mrttp { get; set; }
        /// <summary>
        /// 預り金有価証券区分
        /// </summary>
        /// <value>預り金有価証券区分</value>
        [DataMember(Name = "aedv", EmitDefaultValue = false)]
        public AssessmentDepositSecuritiesDivision? Aedv { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="WEB3RcAcceptInfo" /> class.
        /// </summary>
        /// <param name="accd">顧客コード（お客さまの識別符号）.</param>
        /// <param name="nmkj">氏名（漢字・姓名（日本人））.</param>
        /// <param name="nmkn">氏名（全角カナ）.</param>
        /// <param name="sex">性別.</param>
        /// <param name="lltm">住所（郵便番号）.</param>
        /// <param name="mngrfg">口座開設区分（法人が意味あり）.</param>
        /// <param name="foptr">先物・OP取引.</param>
        /// <param name="eqttp">EquityFX口座.</param>
        /// <param name="mrttp">MRFX口座.</param>
        /// <param name="aedv">預り金有価証券区分.</param>
        /// <param name="stfg">システムユーザー兼務者レビュー要否フラグ（true：要レビュー、false：レビュー不要）.</param>
        /// <param name="ycfg">与信（信用取引）開設フラグ（true：OK（与信取引口座開設可能）、false：NG（信用取引口座開設不可））.</param>
        /// <param name="docdllst">電子書面交付未同意情報.</param>
        public WEB3RcAcceptInfo(string accd = default(string), string nmkj = default(string), string nmkn = default(string), Sex? sex = default(Sex?), string lltm = default(string), bool mngrfg = default(bool), FutureOptionTrade? foptr = default(FutureOptionTrade?), SpecificAccountOpeningStatus? eqttp = default(SpecificAccountOpeningStatus?), SpecificAccountOpeningStatus? mrttp = default(SpecificAccountOpeningStatus?), AssessmentDepositSecuritiesDivision? aedv = default(AssessmentDepositSecuritiesDivision?), bool stfg = default(bool), bool ycfg = default(bool), List<WEB3RcDocumentDeliverInfoUnit> docdllst = default(List<WEB3RcDocumentDeliverInfoUnit>))
        {
            // Each argument goes straight into its property with no checks. Every parameter is
            // optional, so new WEB3RcAcceptInfo() leaves strings, enums and the list null and all
            // three flags false. Length limits surface only when Validate is enumerated.
            this.Accd = accd;
            this.Nmkj = nmkj;
            this.Nmkn = nmkn;
            this.Sex = sex;
            this.Lltm = lltm;
            // Mngrfg, Stfg and Ycfg are plain bools, so an omitted argument and an explicit false
            // end up as the same value.
            this.Mngrfg = mngrfg;
            this.Foptr = foptr;
            this.Eqttp = eqttp;
            this.Mrttp = mrttp;
            this.Aedv = aedv;
            this.Stfg = stfg;
            this.Ycfg = ycfg;
            // The list reference is stored as given, so later changes the caller makes to that
            // list show through Docdllst. A null argument leaves Docdllst null, not empty.
            this.Docdllst = docdllst;
        }

        /// <summary>
        /// 顧客コード（お客さまの識別符号）
        /// </summary>
        /// <value>顧客コード（お客さまの識別符号）</value>
        [DataMember(Name = "accd", EmitDefaultValue = false)]
        public string Accd { get; set; }

        /// <summary>
        /// 氏名（漢字・姓名（日本人））
        /// </summary>
        /// <value>氏名（漢字・姓名（日本人））</value>
        [DataMember(Name = "nmkj", EmitDefaultValue = false)]
        public string Nmkj { get; set; }

        /// <summary>
        /// 氏名（全角カナ）
        /// </summary>
        /// <value>氏名（全角カナ）</value>
        [DataMember(Name = "nmkn", EmitDefaultValue = false)]
        public string Nmkn { get; set; }

        /// <summary>
        /// 住所（郵便番号）
        /// </summary>
        /// <value>住所（郵便番号）</value>
        [DataMember(Name = "lltm", EmitDefaultValue = false)]
        public string Lltm { get; set; }

        /// <summary>
        /// 口座開設区分（法人が意味あり）
        /// </summary>
        /// <value>口座開設区分（法人が意味あり）</value>
        [DataMember(Name = "mngrfg", EmitDefaultValue = true)]
        public bool Mngrfg { get; set; }

        /// <summary>
        /// システムユーザー兼務者レビュー要否フラグ（true：要レビュー、false：レビュー不要）
        /// </summary>
        /// <value>システムユーザー兼務者レビュー要否フラグ（true：要レビュー、false：レビュー不要）</value>
        [DataMember(Name = "stfg", EmitDefaultValue = true)]
        public bool Stfg { get; set; }

        /// <summary>
        /// 与信（信用取引）開設フラグ（true：OK（与信取引口座開設可能）、false：NG（信用取引口座開設不可））
        /// </summary>
        /// <value>与信（信用取引）開設フラグ（true：OK（与信取引口座開設可能）、false：NG（信用取引口座開設不可））</value>
        [DataMember(Name = "ycfg", EmitDefaultValue = true)]
        public bool Ycfg { get; set; }

        /// <summary>
        /// 電子書面交付未同意情報
        /// </summary>
        /// <value>電子書面交付未同意情報</value>
        [DataMember(Name = "docdllst", EmitDefaultValue = false)]
        public List<WEB3RcDocumentDeliverInfoUnit> Docdllst { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line dump with one "  Name: value" line per property, in constructor
            // parameter order rather than declaration order.
            StringBuilder sb = new StringBuilder();
            sb.Append("class WEB3RcAcceptInfo {\n");
            sb.Append("  Accd: ").Append(Accd).Append("\n");
            sb.Append("  Nmkj: ").Append(Nmkj).Append("\n");
            sb.Append("  Nmkn: ").Append(Nmkn).Append("\n");
            // A null nullable enum boxes to null, and StringBuilder.Append(object) appends nothing
            // for null, so an unset Sex prints as a bare label. A set one prints its enum member
            // name.
            sb.Append("  Sex: ").Append(Sex).Append("\n");
            sb.Append("  Lltm: ").Append(Lltm).Append("\n");
            // Bools print as True or False.
            sb.Append("  Mngrfg: ").Append(Mngrfg).Append("\n");
            sb.Append("  Foptr: ").Append(Foptr).Append("\n");
            sb.Append("  Eqttp: ").Append(Eqttp).Append("\n");
            sb.Append("  Mrttp: ").Append(Mrttp).Append("\n");
            sb.Append("  Aedv: ").Append(Aedv).Append("\n");
            sb.Append("  Stfg: ").Append(Stfg).Append("\n");
            sb.Append("  Ycfg: ").Append(Ycfg).Append("\n");
            // Append(object) calls the list's own ToString, which gives the List type name, so the
            // entries of Docdllst are not shown here; ToJson does include them.
            sb.Append("  Docdllst: ").Append(Docdllst).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET reads the DataContract and DataMember attributes, so keys are the short
            // names such as "accd" and "docdllst". Members marked EmitDefaultValue = false are
            // dropped when null, while the three flags are always written.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null for any object that is not a WEB3RcAcceptInfo, and the typed
            // overload returns false for null. Comparing with another type therefore gives false
            // instead of throwing.
            return this.Equals(input as WEB3RcAcceptInfo);
        }

        /// <summary>
        /// Returns true if WEB3RcAcceptInfo instances are equal
        /// </summary>
        /// <param name="input">Instance of WEB3RcAcceptInfo to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WEB3RcAcceptInfo input)
        {
            // A null argument is never equal, and returning here keeps the input member accesses
            // below from throwing.
            if (input == null)
            {
                return false;
            }
            // Each clause first tries ==, which is true when both sides are null or hold the same
            // value; for strings it compares contents ordinally and case-sensitively. Otherwise
            // the clause falls back to Equals on this side's value. The clauses are joined by &&,
            // so the first mismatch ends the comparison. Two null lists, or the same list
            // instance, are equal. Two non-null lists are equal only with the same count and
            // pairwise-equal entries in the same order. A null list never equals an empty one.
            return 
                (
                    this.Accd == input.Accd ||
                    (this.Accd != null &&
                    this.Accd.Equals(input.Accd))
                ) && 
                (
                    this.Nmkj == input.Nmkj ||
                    (this.Nmkj != null &&
                    this.Nmkj.Equals(input.Nmkj))
                ) && 
                (
                    this.Nmkn == input.Nmkn ||
                    (this.Nmkn != null &&
                    this.Nmkn.Equals(input.Nmkn))
                ) && 
                (
                    this.Sex == input.Sex ||
                    (this.Sex != null &&
                    this.Sex.Equals(input.Sex))
                ) && 
                (
                    this.Lltm == input.Lltm ||
                    (this.Lltm != null &&
                    this.Lltm.Equals(input.Lltm))
                ) && 
                (
                    this.Mngrfg == input.Mngrfg ||
                    (this.Mngrfg != null &&
                    this.Mngrfg.Equals(input.Mngrfg))
                ) && 
                (
                    this.Foptr == input.Foptr ||
                    (this.Foptr != null &&
                    this.Foptr.Equals(input.Foptr))
                ) && 
                (
                    this.Eqttp == input.Eqttp ||
                    (this.Eqttp != null &&
                    this.Eqttp.Equals(input.Eqttp))
                ) && 
                (
                    this.Mrttp == input.Mrttp ||
                    (this.Mrttp != null &&
                    this.Mrttp.Equals(input.Mrttp))
                ) && 
                (
                    this.Aedv == input.Aedv ||
                    (this.Aedv != null &&
                    this.Aedv.Equals(input.Aedv))
                ) && 
                (
                    this.Stfg == input.Stfg ||
                    (this.Stfg != null &&
                    this.Stfg.Equals(input.Stfg))
                ) && 
                (
                    this.Ycfg == input.Ycfg ||
                    (this.Ycfg != null &&
                    this.Ycfg.Equals(input.Ycfg))
                ) && 
                (
                    this.Docdllst == input.Docdllst ||
                    this.Docdllst != null &&
                    input.Docdllst != null &&
                    this.Docdllst.SequenceEqual(input.Docdllst)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked also keeps the wrap-around when the build turns on checked arithmetic, so
            // no OverflowException can come from here.
            unchecked // Overflow is fine, just wrap
            {
                // Every included field applies hashCode = hashCode * 59 + fieldHash, so the same
                // value placed in a different property generally gives a different result.
                int hashCode = 41;
                // A null string is skipped entirely and leaves the running value unchanged instead
                // of adding a step.
                if (this.Accd != null)
                {
                    hashCode = (hashCode * 59) + this.Accd.GetHashCode();
                }
                if (this.Nmkj != null)
                {
                    hashCode = (hashCode * 59) + this.Nmkj.GetHashCode();
                }
                if (this.Nmkn != null)
                {
                    hashCode = (hashCode * 59) + this.Nmkn.GetHashCode();
                }
                // Sex is mixed in without a null check, because Nullable<T>.GetHashCode returns 0
                // when no value is set. An unset Sex still multiplies by 59: with Accd, Nmkj and
                // Nmkn all null, the value goes from 41 to 41*59 + 0 = 2419.
                hashCode = (hashCode * 59) + this.Sex.GetHashCode();
                if (this.Lltm != null)
                {
                    hashCode = (hashCode * 59) + this.Lltm.GetHashCode();
                }
                // bool.GetHashCode is 1 for true and 0 for false. Continuing the example with Lltm
                // null and Mngrfg true, the value becomes 2419*59 + 1 = 142722.
                hashCode = (hashCode * 59) + this.Mngrfg.GetHashCode();
                // The remaining enums and flags take the same unconditional step, and a few more
                // multiplications by 59 push the value past the int range, where it wraps.
                hashCode = (hashCode * 59) + this.Foptr.GetHashCode();
                hashCode = (hashCode * 59) + this.Eqttp.GetHashCode();
                hashCode = (hashCode * 59) + this.Mrttp.GetHashCode();
                hashCode = (hashCode * 59) + this.Aedv.GetHashCode();
                hashCode = (hashCode * 59) + this.Stfg.GetHashCode();
                hashCode = (hashCode * 59) + this.Ycfg.GetHashCode();
                if (this.Docdllst != null)
                {
                    hashCode = (hashCode * 59) + this.Docdllst.GetHashCode();
                }
                // The result depends on mutable properties, so changing one after the object is
                // used as a HashSet element or Dictionary key makes it unfindable there.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // AccdLength (int) maxLength
            if (this.Accd != null && this.Accd.Length > 7)
            {
                // Validate is an iterator, so no check runs until the result is enumerated. Each
                // failing check yields its own result, so one object can report several problems.
                // A null Accd passes, a 7-character Accd passes, and an 8-character one yields
                // this result naming "Accd".
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Accd, length must be less than 7.", new [] { "Accd" });
            }

            // NmkjLength (int) maxLength
            if (this.Nmkj != null && this.Nmkj.Length > 40)
            {
                // The limit is measured by string.Length in UTF-16 code units, so a 41-character
                // Nmkj is reported and 40 passes. Nmkn below uses the same limit.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Nmkj, length must be less than 40.", new [] { "Nmkj" });
            }

            // NmknLength (int) maxLength
            if (this.Nmkn != null && this.Nmkn.Length > 40)
            {
                // This is the last check: the enums, the flags and the Docdllst entries are not
                // examined, and the entries' own Validate is not called from here.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Nmkn, length must be less than 40.", new [] { "Nmkn" });
            }

        }
    }

}
