/*
 * One page of results with its index, size and totals; Results starts as an empty list so callers
 * can add or iterate without a null check.
 */
using System.Collections.Generic;

namespace SeltaTix.Models.Pagination
{
	public class PaginationResponse<T> where T : class
	{
		public PaginationResponse()
		{
			Results = new List<T>();
		}
		public int PageIndex { get; set; }
		public long TotalPage { get; set; }
		public long TotalResult { get; set; }
		public int PageSize { get; set; }
		public List<T> Results { get; set; }
	}
}
