/*
 * Holds one event reported by a client device, such as a logged message or exception, as an entity
 * that derives from EntityBase and carries data-member attributes on every property.
 */
using System;

using System.Runtime.Serialization;

using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities
{
    /// <summary>
    /// Only properties are declared; identity and other shared members come from EntityBase.
    /// </summary>
    public class PdaClientEvent : www.ralrador.com.MoDel.Entities.EntityBase
    {
        /// <summary>
        /// DeviceId and FileName carry no Order; in data-contract serialization such members come
        /// before the numbered ones, which then follow Order 2 through 15.
        /// </summary>
        [DataMember]
        public string DeviceId
        {
            get;
            set;
        }

        [DataMember]
        public string FileName
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public EventLevel EventLevel
        {
            get;
            set;
        }

        /// <summary>
        /// LineNr is a plain int, so it is 0 when no value is set.
        /// </summary>
        [DataMember(Order = 3)]
        public int LineNr
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string EventSpecificInfo
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public string ExceptionType
        {
            get;
            set;
        }

        /// <summary>
        /// ExceptionType and StackTrace are strings and stay null when the event carries no
        /// exception.
        /// </summary>
        [DataMember(Order = 6)]
        public string StackTrace
        {
            get;
            set;
        }

        /// <summary>
        /// LocalTime is a DateTime with no set Kind or conversion here.
        /// </summary>
        [DataMember(Order = 7)]
        public DateTime LocalTime
        {
            get;
            set;
        }

        [DataMember(Order = 8)]
        public string Message
        {
            get;
            set;
        }

        [DataMember(Order = 9)]
        public string OsType
        {
            get;
            set;
        }

        /// <summary>
        /// SessionId is a non-nullable Guid, so it is Guid.Empty when not set.
        /// </summary>
        [DataMember(Order = 10)]
        public Guid SessionId
        {
            get;
            set;
        }

        [DataMember(Order = 11)]
        public string SourceClass
        {
            get;
            set;
        }

        [DataMember(Order = 12)]
        public string UserName
        {
            get;
            set;
        }

        [DataMember(Order = 13)]
        public string Version
        {
            get;
            set;
        }

        [DataMember(Order = 14)]
        public string Hash
        {
            get;
            set;
        }

        /// <summary>
        /// DuplicatesCount is a plain int that defaults to 0.
        /// </summary>
        [DataMember(Order = 15)]
        public int DuplicatesCount
        {
            get;
            set;
        }
    }
}
