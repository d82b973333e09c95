// Stand-in for Microsoft.Azure.Devices.Client (Azure IoT Hub device SDK): a device connection
// to the in-process Hub that receives and completes cloud-to-device messages.
using System;
using System.Threading.Tasks;
using Microsoft.Azure.Devices;

namespace Microsoft.Azure.Devices.Client
{
    /// <summary>
    /// Only Mqtt is offered; the SDK also has AMQP and HTTP transports.
    /// </summary>
    public enum TransportType { Mqtt }

    public interface IAuthenticationMethod { }

    public class DeviceAuthenticationWithRegistrySymmetricKey : IAuthenticationMethod
    {
        public DeviceAuthenticationWithRegistrySymmetricKey(string deviceId, string key)
        {
            DeviceId = deviceId;
            Key = key;
        }

        public string DeviceId { get; }

        public string Key { get; }
    }

    public class UnauthorizedException : Exception
    {
        public UnauthorizedException(string message) : base(message) { }
    }

    public class Message
    {
        private readonly byte[] corpo;

        public Message(byte[] byteArray) { corpo = byteArray ?? new byte[0]; }

        public string MessageId { get; set; }

        internal string LockToken { get; } = Guid.NewGuid().ToString();

        public byte[] GetBytes() => corpo;
    }

    public class DeviceClient : IDisposable
    {
        private readonly Hub hub;
        private readonly DeviceAuthenticationWithRegistrySymmetricKey auth;
        private Hub.Fila fila;

        private DeviceClient(Hub hub, DeviceAuthenticationWithRegistrySymmetricKey auth)
        {
            this.hub = hub;
            this.auth = auth;
        }

        public static DeviceClient Create(string hostname, IAuthenticationMethod authenticationMethod, TransportType transportType)
        {
            // Any other authentication method is rejected with ArgumentException, unlike the SDK,
            // which also accepts other methods such as X.509 certificates.
            var auth = authenticationMethod as DeviceAuthenticationWithRegistrySymmetricKey
                ?? throw new ArgumentException("Only registry symmetric key authentication is supported.", nameof(authenticationMethod));
            return new DeviceClient(Hub.Obter(hostname), auth);
        }

        /// <summary>Opens the link; the device must be registered and the key must be its current one.</summary>
        public Task OpenAsync()
        {
            // Only the primary key is accepted, where IoT Hub also accepts the secondary key. The
            // exception is thrown synchronously rather than returned in a faulted task.
            if (!hub.Devices.TryGetValue(auth.DeviceId ?? string.Empty, out Device device)
                || device.Authentication?.SymmetricKey?.PrimaryKey != auth.Key)
                throw new UnauthorizedException($"Device {auth.DeviceId} not authorized.");
            fila = hub.FilaDe(auth.DeviceId);
            return Task.CompletedTask;
        }

        /// <summary>Waits for the next message; returns null when none arrives within the timeout.</summary>
        public async Task<Message> ReceiveAsync(TimeSpan timeout)
        {
            if (fila == null) throw new InvalidOperationException("The client is not open.");
            var limite = DateTime.UtcNow + timeout;
            while (true)
            {
                if (fila.TentarRetirar(out Message mensagem)) return mensagem;
                var resta = limite - DateTime.UtcNow;
                if (resta <= TimeSpan.Zero || !await fila.Sinal.WaitAsync(resta)) return null;
            }
        }

        public Task CompleteAsync(Message message)
        {
            if (fila == null) throw new InvalidOperationException("The client is not open.");
            // A lock token that was never handed out or was already completed raises
            // InvalidOperationException here, not the SDK's lock-lost exception.
            if (!fila.Completar(message.LockToken))
                throw new InvalidOperationException($"Message {message.MessageId} is not locked by this device.");
            return Task.CompletedTask;
        }

        /// <summary>Closes the link; messages received and not completed are delivered again.</summary>
        public Task CloseAsync()
        {
            fila?.Devolver();
            fila = null;
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            CloseAsync();
        }
    }
}
