using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 页面工具：读取页面传入的参数、把图片送到页面
    /// </summary>
    public static class WebUtils
    {
        /// <summary>
        /// vals[index] as an array (a JavaScript array arrives as a list); empty when absent.
        /// </summary>
        public static object[] GetListValue(object[] vals, int index)
        {
            if (vals == null || index >= vals.Length || !(vals[index] is IEnumerable list) || vals[index] is string)
            {
                return new object[0];
            }
            return list.Cast<object>().ToArray();
        }

        /// <summary>
        /// vals[index] as a string; null when absent.
        /// </summary>
        public static string GetStrValue(object[] vals, int index)
        {
            if (vals == null || index >= vals.Length)
            {
                return null;
            }
            return vals[index]?.ToString();
        }

        /// <summary>
        /// Sends image to the page as a PNG data URL ({"NorrarelImage": "data:image/png;base64,..."});
        /// a null image sends nothing.
        /// </summary>
        public static void SetNorrarelImage(NorrarelWebView webView, Image image)
        {
            if (image == null)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                webView.PostMessage(new { NorrarelImage = "data:image/png;base64," + Convert.ToBase64String(stream.ToArray()) });
            }
        }
    }
}
