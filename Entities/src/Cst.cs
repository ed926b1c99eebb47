using System.Collections.Generic;

namespace Entities
{
    /// <summary>
    /// Generic page wrapper; pageInfo holds one page of items, pageSize how many a page holds.
    /// </summary>
    public class Cst<T>
    {
        //每页的个数，也就是pagesize
        /// <summary>
        /// 每页的个数
        /// </summary>
        public int pageSize { get; set; }
        //每页的具体信息，用一个List接受
        /// <summary>
        /// 每页的具体信息
        /// </summary>
        public List<T> pageInfo { get; set; }
    }
}
