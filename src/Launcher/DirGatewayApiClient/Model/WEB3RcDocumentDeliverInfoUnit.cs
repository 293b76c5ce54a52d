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
    /// 電子書面交付未同意情報
    /// </summary>
    [DataContract(Name = "WEB3RcDocumentDeliverInfoUnit")]
    internal class WEB3RcDocumentDeliverInfoUnit : IEquatable<WEB3RcDocumentDeliverInfoUnit>, IValidatableObject
    {
        /// <summary>
        /// 配信区分
        /// </summary>
        /// <value>配信区分</value>
        [DataMember(Name = "dlfg", EmitDefaultValue = false)]
        public DeliveryFlag? Dlfg { get; set; }
        /// <summary>
        /// 交付対象情報の有効区分
        /// </summary>
        /// <value>交付対象情報の有効区分</value>
        [DataMember(Name = "vlfg", EmitDefaultValue = false)]
        public ValidityFlag? Vlfg { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="WEB3RcDocumentDeliverInfoUnit" /> class.
        /// </summary>
        /// <param name="docdv">備考欄.</param>
        /// <param name="btpdcd">書類コード.</param>
        /// <param name="dlfg">配信区分.</param>
        /// <param name="vlfg">交付対象情報の有効区分.</param>
        public WEB3RcDocumentDeliverInfoUnit(string docdv = default(string), string btpdcd = default(string), DeliveryFlag? dlfg = default(DeliveryFlag?), ValidityFlag? vlfg = default(ValidityFlag?))
        {
            // All four values are stored as given. Dlfg and Vlfg stay null when omitted and are
            // then left out of the JSON.
            this.Docdv = docdv;
            this.Btpdcd = btpdcd;
            this.Dlfg = dlfg;
            this.Vlfg = vlfg;
        }

        /// <summary>
        /// 備考欄
        /// </summary>
        /// <value>備考欄</value>
        [DataMember(Name = "docdv", EmitDefaultValue = false)]
        public string Docdv { get; set; }

        /// <summary>
        /// 書類コード
        /// </summary>
        /// <value>書類コード</value>
        [DataMember(Name = "btpdcd", EmitDefaultValue = false)]
        public string Btpdcd { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class WEB3RcDocumentDeliverInfoUnit {\n");
            // A null Docdv or Btpdcd prints as an empty value after its label.
            sb.Append("  Docdv: ").Append(Docdv).Append("\n");
            sb.Append("  Btpdcd: ").Append(Btpdcd).Append("\n");
            sb.Append("  Dlfg: ").Append(Dlfg).Append("\n");
            sb.Append("  Vlfg: ").Append(Vlfg).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The JSON keys come from the DataMember names. Null fields are omitted because every
            // member has EmitDefaultValue = false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any non-matching type, or null, goes through the as-cast as null and yields false.
            return this.Equals(input as WEB3RcDocumentDeliverInfoUnit);
        }

        /// <summary>
        /// Returns true if WEB3RcDocumentDeliverInfoUnit instances are equal
        /// </summary>
        /// <param name="input">Instance of WEB3RcDocumentDeliverInfoUnit to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WEB3RcDocumentDeliverInfoUnit input)
        {
            if (input == null)
            {
                return false;
            }
            // All four fields compare by value with null equal to null. Entries that are equal
            // here make the parent's SequenceEqual on Docdllst succeed.
            return 
                (
                    this.Docdv == input.Docdv ||
                    (this.Docdv != null &&
                    this.Docdv.Equals(input.Docdv))
                ) && 
                (
                    this.Btpdcd == input.Btpdcd ||
                    (this.Btpdcd != null &&
                    this.Btpdcd.Equals(input.Btpdcd))
                ) && 
                (
                    this.Dlfg == input.Dlfg ||
                    (this.Dlfg != null &&
                    this.Dlfg.Equals(input.Dlfg))
                ) && 
                (
                    this.Vlfg == input.Vlfg ||
                    (this.Vlfg != null &&
                    this.Vlfg.Equals(input.Vlfg))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Overflow from the repeated multiply by 59 wraps silently inside unchecked.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.Docdv != null)
                {
                    hashCode = (hashCode * 59) + this.Docdv.GetHashCode();
                }
                if (this.Btpdcd != null)
                {
                    hashCode = (hashCode * 59) + this.Btpdcd.GetHashCode();
                }
                // Unset flags hash as 0 but still advance the chain. A null Docdv or Btpdcd is
                // skipped, so it does not advance the chain.
                hashCode = (hashCode * 59) + this.Dlfg.GetHashCode();
                hashCode = (hashCode * 59) + this.Vlfg.GetHashCode();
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
            // DocdvLength (int) maxLength
            if (this.Docdv != null && this.Docdv.Length > 3)
            {
                // A null Docdv passes; 3 characters pass and 4 fail.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Docdv, length must be less than 3.", new [] { "Docdv" });
            }

            // BtpdcdLength (int) maxLength
            if (this.Btpdcd != null && this.Btpdcd.Length > 7)
            {
                // The document code accepts up to 7 characters, and null passes.
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Btpdcd, length must be less than 7.", new [] { "Btpdcd" });
            }

        }
    }

}
