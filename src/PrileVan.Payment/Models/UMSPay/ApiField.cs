/*
 * Declares an attribute that carries field metadata: key, display name, whether the field is
 * required, length limits, index and description, all held as settable properties.
 */
namespace PrileVan.Payment.Models.ChinaUMSPay
{
    using System;
    using System.Linq;

    [AttributeUsage(AttributeTargets.All)]
    public class ApiField : System.Attribute
    {
        /// <summary>
        /// Length limits and index are kept as strings, not numbers; this full form is the only
        /// constructor that sets Key, the length properties and Index.
        /// </summary>
        public ApiField(String key, String name, Boolean required, String length, String maxLength, String minLength, String index, String desc)
        {
            this.Key = key;
            this.Name = name;
            this.Required = required;
            this.Length = length;
            this.MinLength = minLength;
            this.MaxLength = maxLength;
            this.Index = index;
            this.Desc = desc;
        }

        public ApiField(String name, Boolean required, String desc)
        {
            this.Name = name;
            this.Required = required;
            this.Desc = desc;
        }

        public ApiField(String name, Boolean required)
        {
            this.Name = name;
            this.Required = required;
        }

        /// <summary>
        /// Leaves every property at its default, for use with named attribute arguments.
        /// </summary>
        public ApiField() { }

        public string Key { get; set; }

        public string Name { get; set; }

        public bool Required { get; set; }

        public string Length { get; set; }

        public string MaxLength { get; set; }

        public string MinLength { get; set; }

        public string Index { get; set; }

        public string Desc { get; set; }
    }
}
