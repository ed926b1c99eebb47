/*
 * Request envelope holding an api name, a user code, an untyped data payload and a digest.
 */
namespace Entities
{
   public class ReqModel
    {
        public string api { get; set; }
        public string userCode { get; set; }
        public object data { get; set; }
        public string data_digest { get; set; }
    }
}
