/*
 * Represents one content entry of a display list as a data contract: six strings and two bool
 * flags, each bound by DataMember to a short wire name. Strings use EmitDefaultValue = false,
 * while the two bools use true, so a false flag is still written. ToString and ToJson render the
 * entry. Equals and GetHashCode walk all eight properties in one fixed order, and Validate reports
 * strings longer than their per-field limits. WEB3RcPvInfoDisplayMessageUnit repeats these eight
 * properties and limits and adds one more string.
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
    /// 口座開設済み画面メッセージリスト情報
    /// </summary>
    [DataContract(Name = "WEB3RcPvInfoDisplayContentsUnit")]
    internal class WEB3RcPvInfoDisplayContentsUnit : IEquatable<WEB3RcPvInfoDisplayContentsUnit>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WEB3RcPvInfoDisplayContentsUnit" /> class.
        /// </summary>
        /// <param name="dcid">表示コンテンツID.</param>
        /// <param name="cnnb">通知規定改定版.</param>
        /// <param name="dspt">表示コンテンツタイトル.</param>
        /// <param name="dspc">表示コンテンツファイル名.</param>
        /// <param name="bdspfg">新着情報表示フラグ（true：表示する、false：表示しない）.</param>
        /// <param name="lutdspfg">最終更新日表示フラグ（true：表示する、false：表示しない）.</param>
        /// <param name="lut">最終更新日.</param>
        /// <param name="refg">再同意フラグ（true：同意要、false：同意不要）.</param>
        public WEB3RcPvInfoDisplayContentsUnit(string dcid = default(string), string cnnb = default(string), string dspt = default(string), string dspc = default(string), bool bdspfg = default(bool), bool lutdspfg = default(bool), string lut = default(string), string refg = default(string))
        {
            // Arguments are assigned without checks, so over-long strings are accepted here and
            // are reported only when Validate is enumerated. A call with no arguments leaves every
            // string null and both flags false.
            this.Dcid = dcid;
            this.Cnnb = cnnb;
            this.Dspt = dspt;
            this.Dspc = dspc;
            // Bdspfg and Lutdspfg are non-nullable bools, so "not supplied" and false are the same
            // value.
            this.Bdspfg = bdspfg;
            this.Lutdspfg = lutdspfg;
            this.Lut = lut;
            this.Refg = refg;
        }

        /// <summary>
        /// 表示コンテンツID
        /// </summary>
        /// <value>表示コンテンツID</value>
        [DataMember(Name = "dcid", EmitDefaultValue = false)]
        public string Dcid { get; set; }

        /// <summary>
        /// 通知規定改定版
        /// </summary>
        /// <value>通知規定改定版</value>
        [DataMember(Name = "cnnb", EmitDefaultValue = false)]
        public string Cnnb { get; set; }

        /// <summary>
        /// 表示コンテンツタイトル
        /// </summary>
        /// <value>表示コンテンツタイトル</value>
        [DataMember(Name = "dspt", EmitDefaultValue = false)]
        public string Dspt { get; set; }

        /// <summary>
        /// 表示コンテンツファイル名
        /// </summary>
        /// <value>表示コンテンツファイル名</value>
        [DataMember(Name = "dspc", EmitDefaultValue = false)]
        public string Dspc { get; set; }

        /// <summary>
        /// 新着情報表示フラグ（true：表示する、false：表示しない）
        /// </summary>
        /// <value>新着情報表示フラグ（true：表示する、false：表示しない）</value>
        [DataMember(Name = "bdspfg", EmitDefaultValue = true)]
        public bool Bdspfg { get; set; }

        /// <summary>
        /// 最終更新日表示フラグ（true：表示する、false：表示しない）
        /// </summary>
        /// <value>最終更新日表示フラグ（true：表示する、false：表示しない）</value>
        [DataMember(Name = "lutdspfg", EmitDefaultValue = true)]
        public bool Lutdspfg { get; set; }

        /// <summary>
        /// 最終更新日
        /// </summary>
        /// <value>最終更新日</value>
        [DataMember(Name = "lut", EmitDefaultValue = false)]
        public string Lut { get; set; }

        /// <summary>
        /// 再同意フラグ（true：同意要、false：同意不要）
        /// </summary>
        /// <value>再同意フラグ（true：同意要、false：同意不要）</value>
        [DataMember(Name = "refg", EmitDefaultValue = false)]
        public string Refg { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Lines follow constructor parameter order. A null string shows as a bare label,
            // because StringBuilder.Append appends nothing for null, and the bools print as True
            // or False.
            StringBuilder sb = new StringBuilder();
            sb.Append("class WEB3RcPvInfoDisplayContentsUnit {\n");
            sb.Append("  Dcid: ").Append(Dcid).Append("\n");
            sb.Append("  Cnnb: ").Append(Cnnb).Append("\n");
            sb.Append("  Dspt: ").Append(Dspt).Append("\n");
            sb.Append("  Dspc: ").Append(Dspc).Append("\n");
            sb.Append("  Bdspfg: ").Append(Bdspfg).Append("\n");
            sb.Append("  Lutdspfg: ").Append(Lutdspfg).Append("\n");
            sb.Append("  Lut: ").Append(Lut).Append("\n");
            sb.Append("  Refg: ").Append(Refg).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET takes key names from the DataMember attributes, so output uses "dcid",
            // "cnnb" and so on. Null strings are omitted, while both flags are written even when
            // false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // An argument of any other type becomes null through the as cast and so compares as
            // unequal instead of throwing.
            return this.Equals(input as WEB3RcPvInfoDisplayContentsUnit);
        }

        /// <summary>
        /// Returns true if WEB3RcPvInfoDisplayContentsUnit instances are equal
        /// </summary>
        /// <param name="input">Instance of WEB3RcPvInfoDisplayContentsUnit to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WEB3RcPvInfoDisplayContentsUnit input)
        {
            // A null argument is never equal, and returning here keeps the input member accesses
            // below from throwing.
            if (input == null)
            {
                return false;
            }
            // Each string clause is true when both sides are null or hold equal text, since == on
            // strings compares contents ordinally and case-sensitively, so "ABC" and "abc" differ.
            // For the two bools the == half alone decides every case. The eight clauses are joined
            // by &&, so the first mismatch ends the comparison.
            return 
                (
                    this.Dcid == input.Dcid ||
                    (this.Dcid != null &&
                    this.Dcid.Equals(input.Dcid))
                ) && 
                (
                    this.Cnnb == input.Cnnb ||
                    (this.Cnnb != null &&
                    this.Cnnb.Equals(input.Cnnb))
                ) && 
                (
                    this.Dspt == input.Dspt ||
                    (this.Dspt != null &&
                    this.Dspt.Equals(input.Dspt))
                ) && 
                (
                    this.Dspc == input.Dspc ||
                    (this.Dspc != null &&
                    this.Dspc.Equals(input.Dspc))
                ) && 
                (
                    this.Bdspfg == input.Bdspfg ||
                    (this.Bdspfg != null &&
                    this.Bdspfg.Equals(input.Bdspfg))
                ) && 
                (
                    this.Lutdspfg == input.Lutdspfg ||
                    (this.Lutdspfg != null &&
                    this.Lutdspfg.Equals(input.Lutdspfg))
                ) && 
                (
                    this.Lut == input.Lut ||
                    (this.Lut != null &&
                    this.Lut.Equals(input.Lut))
                ) && 
                (
                    this.Refg == input.Refg ||
                    (this.Refg != null &&
                    this.Refg.Equals(input.Refg))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked keeps the wrap-around even when the build enables checked arithmetic.
            unchecked // Overflow is fine, just wrap
            {
                // From the seed 41, every included field applies hashCode = hashCode * 59 +
                // fieldHash.
                int hashCode = 41;
                // A null string is skipped, leaving the running value unchanged rather than adding
                // a step.
                if (this.Dcid != null)
                {
                    hashCode = (hashCode * 59) + this.Dcid.GetHashCode();
                }
                if (this.Cnnb != null)
                {
                    hashCode = (hashCode * 59) + this.Cnnb.GetHashCode();
                }
                if (this.Dspt != null)
                {
                    hashCode = (hashCode * 59) + this.Dspt.GetHashCode();
                }
                if (this.Dspc != null)
                {
                    hashCode = (hashCode * 59) + this.Dspc.GetHashCode();
                }
                // The flags are always mixed in, and bool.GetHashCode gives 1 for true and 0 for
                // false. With all four strings above null, Bdspfg = true gives 41*59 + 1 = 2420,
                // and Lutdspfg = false then gives 2420*59 + 0 = 142780. If Lut and Refg are also
                // null, that is the returned code.
                hashCode = (hashCode * 59) + this.Bdspfg.GetHashCode();
                hashCode = (hashCode * 59) + this.Lutdspfg.GetHashCode();
                if (this.Lut != null)
                {
                    hashCode = (hashCode * 59) + this.Lut.GetHashCode();
                }
                if (this.Refg != null)
                {
                    hashCode = (hashCode * 59) + this.Refg.GetHashCode();
                }
                // Both this method and Equals use the same eight properties, and string hashes
                // depend on content, so equal entries give equal codes. A property changed after
                // the entry is stored as a hash key changes its code.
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
            // CnnbLength (int) maxLength
            if (this.Cnnb != null && this.Cnnb.Length > 4)
            {
                // Validate runs only when enumerated and yields one result per failing field, so
                // several can come back together. A null field always passes. A 4-character Cnnb
                // passes and a 5-character one is reported here.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Cnnb, length must be less than 4.", new [] { "Cnnb" });
            }

            // DsptLength (int) maxLength
            if (this.Dspt != null && this.Dspt.Length > 100)
            {
                // Dspt allows up to 100 characters, counted by string.Length in UTF-16 code units.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Dspt, length must be less than 100.", new [] { "Dspt" });
            }

            // DspcLength (int) maxLength
            if (this.Dspc != null && this.Dspc.Length > 1)
            {
                // Dspc is limited to a single character, so a one-character value passes and a
                // two-character value yields this result.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Dspc, length must be less than 1.", new [] { "Dspc" });
            }

            // LutLength (int) maxLength
            if (this.Lut != null && this.Lut.Length > 16)
            {
                // Lut allows up to 16 characters, and only its length is checked, not its format.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Lut, length must be less than 16.", new [] { "Lut" });
            }

            // RefgLength (int) maxLength
            if (this.Refg != null && this.Refg.Length > 4)
            {
                // Refg allows up to 4 characters. Dcid is the only string with no length check
                // here, and the two flags are not examined.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Refg, length must be less than 4.", new [] { "Refg" });
            }

        }
    }

}
