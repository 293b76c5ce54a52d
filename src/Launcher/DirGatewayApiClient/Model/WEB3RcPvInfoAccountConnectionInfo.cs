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
    /// 口座開設済み画面応答情報
    /// </summary>
    [DataContract(Name = "WEB3RcPvInfoAccountConnectionInfo")]
    internal class WEB3RcPvInfoAccountConnectionInfo : IEquatable<WEB3RcPvInfoAccountConnectionInfo>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WEB3RcPvInfoAccountConnectionInfo" /> class.
        /// </summary>
        /// <param name="tpg">画面種別.</param>
        /// <param name="tr">口座開設済み画面情報の並び順.</param>
        /// <param name="pgix">FENSANOR_PageLocator のオフセット開始位置.</param>
        /// <param name="dmut">表示メッセージ情報.</param>
        public WEB3RcPvInfoAccountConnectionInfo(string tpg = default(string), int tr = default(int), int pgix = default(int), List<WEB3RcPvInfoDisplayMessageUnit> dmut = default(List<WEB3RcPvInfoDisplayMessageUnit>))
        {
            // Tr and Pgix default to 0 when omitted, which is also the value EmitDefaultValue =
            // false leaves out of the JSON.
            this.Tpg = tpg;
            this.Tr = tr;
            this.Pgix = pgix;
            this.Dmut = dmut;
        }

        /// <summary>
        /// 画面種別
        /// </summary>
        /// <value>画面種別</value>
        [DataMember(Name = "tpg", EmitDefaultValue = false)]
        public string Tpg { get; set; }

        /// <summary>
        /// 口座開設済み画面情報の並び順
        /// </summary>
        /// <value>口座開設済み画面情報の並び順</value>
        [DataMember(Name = "tr", EmitDefaultValue = false)]
        public int Tr { get; set; }

        /// <summary>
        /// FENSANOR_PageLocator のオフセット開始位置
        /// </summary>
        /// <value>FENSANOR_PageLocator のオフセット開始位置</value>
        [DataMember(Name = "pgix", EmitDefaultValue = false)]
        public int Pgix { get; set; }

        /// <summary>
        /// 表示メッセージ情報
        /// </summary>
        /// <value>表示メッセージ情報</value>
        [DataMember(Name = "dmut", EmitDefaultValue = false)]
        public List<WEB3RcPvInfoDisplayMessageUnit> Dmut { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class WEB3RcPvInfoAccountConnectionInfo {\n");
            sb.Append("  Tpg: ").Append(Tpg).Append("\n");
            // Tr and Pgix are ints, so they always print, including 0.
            sb.Append("  Tr: ").Append(Tr).Append("\n");
            sb.Append("  Pgix: ").Append(Pgix).Append("\n");
            // List<T> does not override ToString, so only the list's type name is printed, not the
            // messages.
            sb.Append("  Dmut: ").Append(Dmut).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Because EmitDefaultValue = false applies to the ints, a Tr or Pgix of 0 is omitted
            // from the JSON entirely, not written as 0.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Returns false for null and for any object that is not this type.
            return this.Equals(input as WEB3RcPvInfoAccountConnectionInfo);
        }

        /// <summary>
        /// Returns true if WEB3RcPvInfoAccountConnectionInfo instances are equal
        /// </summary>
        /// <param name="input">Instance of WEB3RcPvInfoAccountConnectionInfo to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WEB3RcPvInfoAccountConnectionInfo input)
        {
            if (input == null)
            {
                return false;
            }
            // Tpg compares by value, and Tr and Pgix compare as plain ints. Dmut is equal only
            // when both lists are null, or both hold equal messages in the same order.
            return 
                (
                    this.Tpg == input.Tpg ||
                    (this.Tpg != null &&
                    this.Tpg.Equals(input.Tpg))
                ) && 
                (
                    this.Tr == input.Tr ||
                    (this.Tr != null &&
                    this.Tr.Equals(input.Tr))
                ) && 
                (
                    this.Pgix == input.Pgix ||
                    (this.Pgix != null &&
                    this.Pgix.Equals(input.Pgix))
                ) && 
                (
                    this.Dmut == input.Dmut ||
                    this.Dmut != null &&
                    input.Dmut != null &&
                    this.Dmut.SequenceEqual(input.Dmut)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Overflow from the hash arithmetic wraps silently inside unchecked.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.Tpg != null)
                {
                    hashCode = (hashCode * 59) + this.Tpg.GetHashCode();
                }
                // The ints always join the chain. With a null Tpg and Tr = 1, the value so far is
                // 41 * 59 + 1 = 2420.
                hashCode = (hashCode * 59) + this.Tr.GetHashCode();
                hashCode = (hashCode * 59) + this.Pgix.GetHashCode();
                if (this.Dmut != null)
                {
                    hashCode = (hashCode * 59) + this.Dmut.GetHashCode();
                }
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
            // Pgix (int) minimum
            if (this.Pgix < (int)0)
            {
                // Pgix = 0 passes and -1 fails. Tr and Dmut are not checked.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Pgix, must be a value greater than or equal to 0.", new [] { "Pgix" });
            }
        }
    }

}
