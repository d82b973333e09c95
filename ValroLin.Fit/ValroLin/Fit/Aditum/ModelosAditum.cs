/*
 * Defines the request and response shapes exchanged as JSON with a payment service, all nested
 * inside one container class. Request types carry JsonProperty attributes that fix camelCase wire
 * names. Response types have none and rely on Newtonsoft.Json's default property matching, which
 * ignores case when deserializing. Most replies extend GenericResponse, so they expose Errors, a
 * nullable Success and TraceKey alongside their own fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ValroLin.Fit.Aditum
{
    public class ModelosAditum
    {
        /// <summary>
        /// The container holds no state; callers reach the nested types by qualified name, such as
        /// ModelosAditum.PaymentRequest.
        /// </summary>
        public ModelosAditum() { }

        /// <summary>
        /// InitResponse does not derive from GenericResponse. Its Success is a plain bool, so a
        /// reply without that field deserializes as false rather than null.
        /// </summary>
        public class InitResponse
        {
            public List<string> AvailableBrands { get; set; }
            public List<ErrorDetailResponse> Errors { get; set; }
            public HostInfoResponse HostInfo { get; set; }
            public MerchantInfoResponse MerchantInfo { get; set; }
            public bool Success { get; set; }
            public TerminalInfoResponse TerminalInfo { get; set; }
        }

        public class TerminalInfoResponse
        {
            public string ContactlessSupported { get; set; }
            public string Manufacturer { get; set; }
            public string ManufacturerVersion { get; set; }
            public string Model { get; set; }
            public string OsVersion { get; set; }
            public string SerialNumber { get; set; }
            public string SpecVersion { get; set; }
        }

        public class MerchantInfoResponse
        {
            public List<string> Acquirers { get; set; }
            public string FantasyName { get; set; }
            public string Id { get; set; }
            public bool IsActive { get; set; }
            public string MerchantDocument { get; set; }
        }

        public class HostInfoResponse
        {
            public string ApplicationVersion { get; set; }
            public string KernelType { get; set; }
            public string KernelVersion { get; set; }
            public string MachineUniqueId { get; set; }
            public string OsType { get; set; }
            public string OsVersion { get; set; }
        }
        /// <summary>
        /// Success is bool? so a reply that omits it stays null, which callers can tell apart from
        /// an explicit false.
        /// </summary>
        public class GenericResponse
        {
            public List<ErrorDetailResponse> Errors { get; set; }
            public bool? Success { get; set; }
            public string TraceKey { get; set; }
        }

        public class StatusResponse : GenericResponse
        {
            public string Status { get; set; }
        }
        /// <summary>
        /// Serialized with the lower-camel names below. Contactless is a plain bool, so it is
        /// always written, as false when unset.
        /// </summary>
        public class InitRequest
        {
            [JsonProperty("applicationName")]
            public string ApplicationName { get; set; }

            [JsonProperty("applicationVersion")]
            public string ApplicationVersion { get; set; }

            [JsonProperty("contactless")]
            public bool Contactless { get; set; }

            [JsonProperty("activationCode")]            
            public string ActivationCode { get; set; }

            /// <summary>
            /// Nested object written under pinpadMessages. A null reference is serialized as null,
            /// because only InstallmentNumber in PaymentRequest sets NullValueHandling.Ignore.
            /// </summary>
            [JsonProperty("pinpadMessages")]
            public PinPadMessages PinpadMessages { get; set; }
        }

        public class PinPadMessages
        {
            [JsonProperty("initializationMessage")]
            public string InitializationMessage { get; set; }

            [JsonProperty("approvedMessage")]
            public string ApprovedMessage { get; set; }

            [JsonProperty("declinedMessage")]
            public string DeclinedMessage { get; set; }

            [JsonProperty("processingMessage")]
            public string ProcessingMessage { get; set; }
        }

        /// <summary>
        /// Amount is an int, so the value sent carries no fractional part and must fit in the int
        /// range.
        /// </summary>
        public class PaymentRequest
        {
            [JsonProperty("amount")]
            public int Amount { get; set; }

            [JsonProperty("paymentType")]
            public string PaymentType { get; set; }

            [JsonProperty("installmentType")]
            public string InstallmentType { get; set; }

            /// <summary>
            /// With NullValueHandling.Ignore, a null InstallmentNumber leaves the key out of the
            /// JSON entirely. The other string properties are still written as null.
            /// </summary>
            [JsonProperty("installmentNumber", NullValueHandling = NullValueHandling.Ignore)]
            public int? InstallmentNumber { get; set; }

            [JsonProperty("merchantChargeId")]
            public string MerchantChargeId { get; set; }
        }

        public class ErrorDetailResponse
        {
            public string Description { get; set; }
            public int ErrorCode { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Nested inside payment and cancellation replies. Amount and InstallmentNumber are
        /// non-nullable ints, so a missing field reads as 0.
        /// </summary>
        public class PaymentChargeResponse
        {
            public string AcquirerName { get; set; }
            public string Aid { get; set; }
            public int Amount { get; set; }
            public string AuthorizationCode { get; set; }
            public string AuthorizationResponseCode { get; set; }
            public string Balance { get; set; }
            public string Brand { get; set; }
            public string CancelationDateTime { get; set; }
            public string CaptureDateTime { get; set; }
            public string CardHolderName { get; set; }
            public string CardNumber { get; set; }
            /// <summary>
            /// Receipt text arrives as a list of lines. The merchant copy is held separately in
            /// MerchantReceipt below.
            /// </summary>
            public List<string> CardholderReceipt { get; set; }
            public string CreationDateTime { get; set; }
            public int InstallmentNumber { get; set; }
            public string InstallmentType { get; set; }
            public bool IsApproved { get; set; }
            public bool IsCanceled { get; set; }
            public string MerchantChargeId { get; set; }
            public List<string> MerchantReceipt { get; set; }
            public string Nsu { get; set; }
            public string Origin { get; set; }
            public string PaymentType { get; set; }
            public string TransactionId { get; set; }
        }

        public class PaymentResponse : GenericResponse
        {
            public PaymentChargeResponse Charge { get; set; }
            /// <summary>
            /// Unlike Charge.IsApproved, this flag is nullable, so a reply without a charge can
            /// still leave approval undetermined.
            /// </summary>
            public bool? IsApproved { get; set; }
            public string OperatorMessage { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Canceled here is bool?, while ReversalResponse below uses a plain bool that defaults to
        /// false when absent.
        /// </summary>
        public class CancellationResponse : GenericResponse
        {
            public PaymentChargeResponse Charge { get; set; }
            public bool? Canceled { get; set; }
            public string Status { get; set; }
        }

        public class ReversalResponse : GenericResponse
        {
            public bool Canceled { get; set; }
        }

        public class ConfirmationResponse : GenericResponse
        {
            public bool Confirmed { get; set; }
        }

        /// <summary>
        /// Timeout is an int with no unit stated here. It is written alongside the input settings
        /// under the key timeout.
        /// </summary>
        public class ColetaDadosRequest
        {
            [JsonProperty("input")]
            public ColetaDadosInputRequest Input { get; set; }

            [JsonProperty("timeout")]
            public int Timeout { get; set; }
        }

        /// <summary>
        /// MinSize and MaxSize are plain ints, so both are always sent, as 0 when not set.
        /// </summary>
        public class ColetaDadosInputRequest
        {
            [JsonProperty("minSize")]
            public int MinSize { get; set; }

            [JsonProperty("maxSize")]
            public int MaxSize { get; set; }

            [JsonProperty("messageType")]
            public string MessageType { get; set; }
        }
        /// <summary>
        /// Output is the only field added to GenericResponse, so errors and success come from the
        /// base type.
        /// </summary>
        public class ColetaDadosResponse : GenericResponse
        {
            public string Output { get; set; }
        }
    }
}
