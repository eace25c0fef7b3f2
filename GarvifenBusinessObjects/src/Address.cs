/*
 * Describes a service endpoint as a data contract: id, name, URI, service type, DNS identity,
 * priority, reachability and a nullable ConnectAfter value. The constructors chain down to the Uri
 * one, so every string URI is parsed by new Uri, which throws on a null or malformed string.
 */
using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract(Name = "Address", Namespace = "")]
    public class Address
    {
        public Address()
        {
        }

        public Address(Uri uri)
        {
            Uri = uri;
        }
        
        public Address(long id, string name, string uri, ServiceTypes type, string dnsIdentity, int priority,
            int? connectAfter)
            : this(new Uri(uri))
        {
            Id = id;
            Name = name;
            Type = type;
            DnsIdentity = dnsIdentity;
            Priority = priority;
            ConnectAfter = connectAfter;
        }

        /// <summary>
        /// Calls the seven-argument constructor first, then adds Reachable on top.
        /// </summary>
        public Address(long id, string name, string uri, ServiceTypes type, bool? reachable, string dnsIdentity, int priority,
            int? connectAfter)
            : this(id, name, uri, type, dnsIdentity, priority, connectAfter)
        {
            Reachable = reachable;
            
        }

        [DataMember]
        public long Id { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public Uri Uri { get; private set; }
        [DataMember]
        public ServiceTypes Type { get; private set; }
        [DataMember]
        public bool? Reachable { get; set; }
        [DataMember]
        public string DnsIdentity { get; private set; }
        [DataMember]
        public int Priority { get; private set; }

        /// <summary>
        /// UriString is not a DataMember, so it is not serialized; it reads and replaces Uri, and
        /// its getter needs Uri to be non-null.
        /// </summary>
        public string UriString
        {
            get {return Uri.AbsoluteUri;}
            set {Uri = new Uri(value);}
        }

        [DataMember]
        public int? ConnectAfter { get; set; }
    }
}
