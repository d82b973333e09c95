/*
 * Plain data classes for a paged transaction search: page counters plus a list of Transaction
 * records, each with dates, a Guid code, reference, type and status codes, a nested PaymentMethod
 * and five amounts.
 */
using System;
using System.Collections.Generic;

namespace ValroLin.Fit.PagSeguro
{
    public class TransactionSearchResult
    {
        public DateTime Date { get; set; }
        public int CurrentPage { get; set; }
        public int ResultsInThisPage { get; set; }
        public int TotalPages { get; set; }
        /// <summary>
        /// Not initialized, so it stays null until assigned.
        /// </summary>
        public List<Transaction> Transactions { get; set; }
    }

    public class Transaction
    {
        public DateTime Date { get; set; }
        public DateTime LastEventDate { get; set; }
        public Guid Code { get; set; }
        public string Reference { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public decimal GrossAmount { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal FeeAmount { get; set; }
        public decimal NetAmount { get; set; }
        public decimal ExtraAmount { get; set; }
    }

    /// <summary>
    /// A Transaction's PaymentMethod is also null until set, so reading its Type needs a check.
    /// </summary>
    public class PaymentMethod
    {
        public int Type { get; set; }
    }
}
