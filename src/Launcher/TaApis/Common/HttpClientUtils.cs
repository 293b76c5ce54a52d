/*
 * Builds a URL query string from an object's public properties by reflection, so GET helpers can
 * take their parameters from a request object.
 */
using CALVINOR.API.Addin.TaAspApis.Attributes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;

namespace Launcher.TaApis.Common
{
    internal static class HttpClientUtils
    {
        /// <summary>
        /// リクエストの公開プロパティ（null 以外）からクエリ文字列を作成（"" または "?a=1&amp;b=2"）
        /// </summary>
        internal static string GenerateQueryString<T>(T parameter) where T : class
        {
            // Properties come from typeof(T), the static type; properties whose value is null are
            // left out.
            string queryparam = typeof(T)
                        .GetProperties()
                        .Where(x => x.GetValue(parameter) != null)
                        .Select(x =>
                        {
                            var name = x.Name;
                            var value = x.GetValue(parameter)!;
                            // The attribute is looked up on the value's runtime type, not on the
                            // property.
                            var attribute = value.GetType().GetCustomAttribute<ConverterAttribute>();
                            if (attribute != null)
                            {
                                // 指定の変換方式
                                return new { Name = name, Value = attribute.Convert(value).ToString() };
                            }
                            // Without the attribute the value's ToString is used, so an enum with
                            // no ConverterAttribute is written by its name.
                            return new { Name = name, Value = value.ToString() };
                        })
                        .Aggregate(HttpUtility.ParseQueryString(string.Empty, Encoding.UTF8)
                        , (accumulate, x) =>
                        {
                            accumulate.Add(x.Name, x.Value);
                            return accumulate;
                        })
                        .ToString()!;
            return queryparam.Length == 0 ? "" : "?" + queryparam;
        }
    }
}
