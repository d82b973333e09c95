/*
 * Body shape for errors. TratarErro uses Message as the reason text.
 */
namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class ResponseResult
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
