/*
 * Token response with type, dates and lifetime in minutes; nothing here derives the expiration
 * from the other values.
 */
using System;

namespace SeltaTix.Models.V1.Authorization
{
	public class AuthorizationResponse
	{
		public DateTime ExpirationDate { get; set; }
		public DateTime CreationDate { get; set; }
		public int TimeLifeMinutes { get; set; }
		public string Token { get; set; }
		public string Type { get; set; }
		public AuthorizationResponse()
		{ }
	}
}
