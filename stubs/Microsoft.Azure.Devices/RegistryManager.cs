// Stand-in for Microsoft.Azure.Devices (Azure IoT Hub service SDK): device registry and
// cloud-to-device sending against the in-process Hub.
using System;
using System.Threading.Tasks;
using Microsoft.Azure.Devices.Common.Exceptions;

namespace Microsoft.Azure.Devices
{
    public class RegistryManager : IDisposable
    {
        private readonly Hub hub;

        private RegistryManager(Hub hub) { this.hub = hub; }

        public static RegistryManager CreateFromConnectionString(string connectionString)
        {
            return new RegistryManager(Hub.DaConnectionString(connectionString));
        }

        /// <summary>Registers the device and gives it a new symmetric key; an id already registered throws.</summary>
        public Task<Device> AddDeviceAsync(Device device)
        {
            if (device == null) throw new ArgumentNullException(nameof(device));
            device.Authentication = new AuthenticationMechanism
            {
                SymmetricKey = new SymmetricKey { PrimaryKey = Convert.ToBase64String(Guid.NewGuid().ToByteArray()) }
            };
            if (!hub.Devices.TryAdd(device.Id, device))
                throw new DeviceAlreadyExistsException(device.Id);
            return Task.FromResult(device);
        }

        /// <summary>Returns the registered device, or null when the id is unknown.</summary>
        public Task<Device> GetDeviceAsync(string deviceId)
        {
            hub.Devices.TryGetValue(deviceId, out Device device);
            return Task.FromResult(device);
        }

        public void Dispose() { }
    }

    public class ServiceClient : IDisposable
    {
        private readonly Hub hub;

        private ServiceClient(Hub hub) { this.hub = hub; }

        public static ServiceClient CreateFromConnectionString(string connectionString)
        {
            return new ServiceClient(Hub.DaConnectionString(connectionString));
        }

        /// <summary>
        /// Queues a cloud-to-device message for a registered device. The project only receives; this is
        /// how the cloud side feeds a device its messages (the tests send through it).
        /// </summary>
        public Task SendAsync(string deviceId, Message message)
        {
            if (!hub.Devices.ContainsKey(deviceId))
                throw new DeviceNotFoundException(deviceId);
            hub.FilaDe(deviceId).Enfileirar(new Client.Message(message.GetBytes()) { MessageId = message.MessageId ?? Guid.NewGuid().ToString() });
            return Task.CompletedTask;
        }

        public void Dispose() { }
    }

    public class Message
    {
        private readonly byte[] corpo;

        public Message(byte[] byteArray) { corpo = byteArray ?? new byte[0]; }

        public string MessageId { get; set; }

        public byte[] GetBytes() => corpo;
    }

    public class Device
    {
        public Device(string id) { Id = id; }

        public string Id { get; }

        public AuthenticationMechanism Authentication { get; set; }
    }

    public class AuthenticationMechanism
    {
        public SymmetricKey SymmetricKey { get; set; }
    }

    public class SymmetricKey
    {
        public string PrimaryKey { get; set; }
    }
}

namespace Microsoft.Azure.Devices.Common.Exceptions
{
    public class DeviceAlreadyExistsException : Exception
    {
        public DeviceAlreadyExistsException(string deviceId) : base($"Device {deviceId} already registered.") { }
    }

    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException(string deviceId) : base($"Device {deviceId} not registered.") { }
    }
}
