/*
 * Holds the data shapes exchanged as JSON with the Safrapay payment terminal service, and has no
 * behavior or shared state of its own. Request classes pin their camelCase JSON names with
 * Newtonsoft attributes so they serialize in the expected form. Response classes carry no
 * attributes and rely on Newtonsoft's default case-insensitive name matching when they are
 * deserialized. Each response type except PaymentChargeResponse and the nested info and error
 * objects derives from GenericResponse, so callers can check Success and Errors the same way for
 * every operation.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ValroLin.Fit.SafrapayTef
{
    public class ModelosSafrapay
    {

        /// <summary>
        /// Common result fields read from every derived response; when the JSON omits errors,
        /// Errors stays null rather than empty, so callers must check for null before iterating.
        /// </summary>
        public class GenericResponse
        {
            public List<ErrorDetailResponse> Errors { get; set; }
            public bool Success { get; set; }
            public string TraceKey { get; set; }
        }

        /// <summary>
        /// Result of initialization, describing the host, merchant and terminal plus the card
        /// brands that are accepted.
        /// </summary>
        public class InitResponse : GenericResponse
        {
            public List<string> AvailableBrands { get; set; }
            public HostInfoResponse HostInfo { get; set; }
            public MerchantInfoResponse MerchantInfo { get; set; }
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
        /// Production is a plain bool, so it reads false both when the service says false and when
        /// the key is absent.
        /// </summary>
        public class StatusResponse : GenericResponse
        {
            public bool Production { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Serialized with explicit names and no null handling, so any unset string here is written
        /// as a JSON null rather than left out.
        /// </summary>
        public class InitRequest
        {
            [JsonProperty("applicationName")]
            public string ApplicationName { get; set; }

            [JsonProperty("applicationVersion")]
            public string ApplicationVersion { get; set; }

            [JsonProperty("activationCode")]
            public string ActivationCode { get; set; }

            /// <summary>
            /// Sent as a nested object with its own camelCase keys.
            /// </summary>
            [JsonProperty("pinpadMessages")]
            public PinPadMessages PinpadMessages { get; set; }
        }

        public class PinPadMessages
        {
            [JsonProperty("initializationMessage")]
            public string InitializationMessage { get; set; }

            [JsonProperty("mainMessage")]
            public string MainMessage { get; set; }

            [JsonProperty("processingMessage")]
            public string ProcessingMessage { get; set; }
        }

        public class PaymentRequest
        {
            /// <summary>
            /// An int, so it can never hold a fractional part; any decimal amount has to be
            /// converted before it is assigned.
            /// </summary>
            [JsonProperty("amount")]
            public int Amount { get; set; }

            [JsonProperty("paymentType")]
            public string PaymentType { get; set; }

            [JsonProperty("installmentType")]
            public string InstallmentType { get; set; }

            /// <summary>
            /// Unlike the other fields, this one is dropped when null. With InstallmentNumber null,
            /// the JSON has no installmentNumber key at all; with 3, it has "installmentNumber": 3.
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
        /// Does not derive from GenericResponse; it is reached through the Charge property of
        /// payment and cancellation results. Date and time fields stay raw strings and are never
        /// parsed here.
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
            public List<string> CardholderReceipt { get; set; }
            public string CreationDateTime { get; set; }
            /// <summary>
            /// Non-nullable, so a charge whose JSON lacks this key reads as 0.
            /// </summary>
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
            /// Nullable, so a missing approval flag is kept apart from an explicit false.
            /// Charge.IsApproved carries the same notion at charge level.
            /// </summary>
            public bool? IsApproved { get; set; }
            public string OperatorMessage { get; set; }
            public string Status { get; set; }
        }


        public class CancellationResponse : GenericResponse
        {
            public PaymentChargeResponse Charge { get; set; }
            /// <summary>
            /// Nullable here, while ReversalResponse.Canceled is a plain bool that reads false when
            /// the key is missing.
            /// </summary>
            public bool? Canceled { get; set; }
            public string Status { get; set; }
        }

        public class ReversalResponse : GenericResponse
        {
            public bool Canceled { get; set; }
        }

        public  class ConfirmationResponse : GenericResponse
        {
            public bool Confirmed { get; set; }
        }

        /// <summary>
        /// Asks the terminal to collect input, bounded by MinSize and MaxSize and limited by
        /// Timeout.
        /// </summary>
        public class ColetaDadosRequest
        {
            [JsonProperty("input")]
            public ColetaDadosInputRequest Input { get; set; }

            [JsonProperty("timeout")]
            public int Timeout { get; set; }
        }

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
        /// The collected input comes back as a single string in Output.
        /// </summary>
        public class ColetaDadosResponse : GenericResponse
        {
            public string Output { get; set; }
        }
    }
}
