using MoDel.DataLayer.Entities;
using System;
using System.Security.Cryptography;
using System.Text;

namespace MoDel.Logging
{
    /// <summary>
    /// Calculates cryptographic hash for the client log event.
    /// </summary>
    public class EventHash
    {
        /// <summary>
        /// One algorithm instance is kept per EventHash, so its running state carries over between
        /// calls and a single instance must not hash two events at once.
        /// </summary>
        private readonly SHA256Managed _hashAlg;

        /// <summary>
        /// Initializes a new instance of the EventHash class.
        /// </summary>
        public EventHash()
        {
            _hashAlg = new SHA256Managed();
        }

        /// <summary>
        /// Resets internal parameters of the algorithm.
        /// </summary>
        public void Initialize()
        {
            _hashAlg.Initialize();
        }

        /// <summary>
        /// Calculates cryptographic hash for the log event.
        /// </summary>
        /// <param name="evt">
        /// The event to be hashed.
        /// </param>
        /// <returns>
        /// The hash.
        /// </returns>
        public string CalculateHash(PdaClientEvent evt)
        {
            // The order of these calls is part of the hash: moving, adding or removing a field
            // changes the result for every event.
            Update(evt.EventSpecificInfo);
            Update(evt.Version);
            Update(evt.DeviceId);
            Update(evt.ExceptionType);
            Update(evt.FileName);
            Update(evt.LineNr);
            Update(evt.Message);
            Update(evt.SessionId);
            Update(evt.StackTrace);
            Update(evt.UserName);
            // The level goes in as the four bytes of its int value in the platform's byte order.
            Update((int)evt.EventLevel);
            // An empty final block closes the hash after all fields were fed through
            // TransformBlock.
            _hashAlg.TransformFinalBlock(new byte[0], 0, 0);
            var hash = _hashAlg.Hash;
            // SHA-256 gives 32 bytes, which Base64 turns into 44 characters ending in one '='.
            string hashBase64 = Convert.ToBase64String(hash);
            return hashBase64;
        }

        /// <summary>
        /// Calculates cryptographic hash for the log event and sets it in the Hash property.
        /// </summary>
        /// <param name="evt">
        /// The event to be hashed.
        /// </param>
        public void UpdateHash(PdaClientEvent evt)
        {
            // The Hash property is not among the hashed fields, so setting it here does not change
            // a later hash of the same event.
            var hash = CalculateHash(evt);
            evt.Hash = hash;
        }

        /// <summary>
        /// Adds specified string to the hash calculation.
        /// </summary>
        /// <param name="value">
        /// The string to be added.
        /// </param>
        /// <remarks>
        /// If value is NULL nothing is added.
        /// UTF8 encoding is used. 
        /// </remarks>
        private void Update(string value)
        {
            if (value == null)
            {
                return;
            }
            // Each character may take one to four bytes, so multi-byte text adds more input than
            // its length.
            var encoding = new UTF8Encoding();
            var bytes = encoding.GetBytes(value);
            Update(bytes);
        }

        /// <summary>
        /// Updates hash with specified integer value.
        /// </summary>
        /// <param name="value">
        /// An integer value to be added.
        /// </param>
        private void Update(int value)
        {
            var bytes = BitConverter.GetBytes(value);
            Update(bytes);
        }

        /// <summary>
        /// Updates hash with specified GUID.
        /// </summary>
        /// <param name="guid">
        /// The GUID to be added.
        /// </param>
        private void Update(Guid guid)
        {
            var bytes = guid.ToByteArray();
            Update(bytes);
        }

        /// <summary>
        /// Updates hash with specified array of bytes.
        /// </summary>
        /// <param name="bytes">
        /// The bytes to be added.
        /// </param>
        private void Update(byte[] bytes)
        {
            // No output buffer is passed, so the input is only hashed and never copied.
            _hashAlg.TransformBlock(bytes, 0, bytes.Length, (byte[])null, 0);
        }
    }
}
