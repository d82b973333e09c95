/*
 * Error body read by Service on failed responses, plus a generic wrapper that pairs a total with a
 * list of results.
 */
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    public class ResponseResult
    {
        public string AppErrorCode { get; set; }
        public string Url { get; set; }
        public string Message { get; set; }
    }

    public class PagedResult<T>
    {
        public int Total { get; set; }
        public List<T> Results { get; set; }
    }
}
