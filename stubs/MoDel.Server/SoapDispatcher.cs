// Stand-in for the company server on this machine: the SOAP 1.1 dispatcher. It reads the SOAPAction
// header, finds the contract method whose [OperationContract] Action matches, reads the parameters from
// the operation's wrapper element with DataContractSerializer, calls the implementation and writes
// <OpResponse><OpResult/></OpResponse> back; a FaultException<T> becomes a SOAP fault carrying T in <detail>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace MoDel.Server
{
    /// <summary>What the dispatcher knows of one call: SOAP and HTTP headers, the operation, the remote end.</summary>
    internal sealed class CallContext
    {
        public string Operation { get; set; }
        public string Action { get; set; }
        public string BaseUrl { get; set; }
        public string RemoteEndPoint { get; set; }
        /// <summary>SOAP headers by local name (case-insensitive), text content.</summary>
        public Dictionary<string, string> SoapHeaders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>HTTP headers by name (case-insensitive).</summary>
        public Dictionary<string, string> HttpHeaders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A header from the SOAP envelope first, then from HTTP; null when absent or blank.</summary>
        public string Header(params string[] names)
        {
            foreach (var name in names)
            {
                if (SoapHeaders.TryGetValue(name, out var v) && !string.IsNullOrWhiteSpace(v)) return v.Trim();
            }
            foreach (var name in names)
            {
                if (HttpHeaders.TryGetValue(name, out var v) && !string.IsNullOrWhiteSpace(v)) return v.Trim();
            }
            return null;
        }
    }

    internal sealed class SoapOperation
    {
        public string Name;
        public string Action;
        public MethodInfo ContractMethod;
        public MethodInfo ImplMethod;
        public ParameterInfo[] Parameters;
        public Type ReturnType;
    }

    internal sealed class SoapDispatcher
    {
        public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly Dictionary<string, SoapOperation> _byAction = new Dictionary<string, SoapOperation>(StringComparer.Ordinal);
        private readonly Dictionary<string, SoapOperation> _byName = new Dictionary<string, SoapOperation>(StringComparer.Ordinal);
        private readonly string _ns;
        private readonly Func<CallContext, object> _implFactory;
        private readonly Action<string> _log;

        public string ContractName { get; }
        public IReadOnlyCollection<SoapOperation> Operations => _byName.Values;
        public IReadOnlyList<string> MissingImplementations { get; }

        public SoapDispatcher(Type contract, Type implType, Func<CallContext, object> implFactory, Action<string> log)
        {
            _implFactory = implFactory;
            _log = log;
            var sc = contract.GetCustomAttribute<ServiceContractAttribute>();
            ContractName = sc?.Name ?? contract.Name;
            _ns = sc?.Namespace ?? "http://tempuri.org/";
            var missing = new List<string>();

            foreach (var m in contract.GetMethods())
            {
                var oc = m.GetCustomAttribute<OperationContractAttribute>();
                if (oc == null) continue;
                // Of each sync/Task (or Begin/End) pair the sync method is the operation; the others share its action.
                if (typeof(Task).IsAssignableFrom(m.ReturnType) || oc.AsyncPattern || m.ReturnType == typeof(IAsyncResult)) continue;
                var name = oc.Name ?? m.Name;
                var action = oc.Action ?? CombineNs(_ns, ContractName + "/" + name);
                var pars = m.GetParameters();
                var impl = implType.GetMethod(m.Name, BindingFlags.Public | BindingFlags.Instance, null, pars.Select(p => p.ParameterType).ToArray(), null);
                if (impl == null) missing.Add(m.Name);
                var op = new SoapOperation
                {
                    Name = name,
                    Action = action,
                    ContractMethod = m,
                    ImplMethod = impl,
                    Parameters = pars,
                    ReturnType = m.ReturnType
                };
                _byAction[action] = op;
                _byName[name] = op;
            }
            MissingImplementations = missing;
        }

        private static string CombineNs(string ns, string rest) => ns.EndsWith("/") ? ns + rest : ns + "/" + rest;

        /// <summary>Handles one POSTed SOAP message; returns the HTTP status and the response envelope.</summary>
        public (int status, byte[] body) Handle(byte[] requestBody, string soapAction, CallContext ctx)
        {
            SoapOperation op = null;
            try
            {
                soapAction = soapAction?.Trim().Trim('"');
                object[] args;
                using (var reader = XmlDictionaryReader.CreateTextReader(requestBody, XmlDictionaryReaderQuotas.Max))
                {
                    reader.MoveToContent();
                    if (reader.LocalName != "Envelope" || reader.NamespaceURI != SoapNs)
                        return Fault(null, "s:Client", "Not a SOAP 1.1 envelope", null);
                    reader.ReadStartElement();
                    reader.MoveToContent();
                    if (reader.IsStartElement("Header", SoapNs))
                    {
                        ReadHeaders(reader, ctx);
                        reader.MoveToContent();
                    }
                    reader.ReadStartElement("Body", SoapNs);
                    reader.MoveToContent();
                    var wrapperName = reader.LocalName;

                    if (!string.IsNullOrEmpty(soapAction)) _byAction.TryGetValue(soapAction, out op);
                    if (op == null && string.IsNullOrEmpty(soapAction)) _byName.TryGetValue(wrapperName, out op);
                    if (op == null)
                        return Fault(null, "s:Client", $"The message with Action '{soapAction}' cannot be processed at the receiver ({ContractName}).", null);
                    if (wrapperName != op.Name)
                        return Fault(op, "s:Client", $"Body element '{wrapperName}' does not match operation '{op.Name}'.", null);

                    ctx.Operation = op.Name;
                    ctx.Action = op.Action;
                    args = ReadArguments(reader, op);
                }

                if (op.ImplMethod == null)
                    return Fault(op, "s:Server", $"Operation {op.Name} is not implemented by the server stand-in.", null);

                object result;
                try
                {
                    var impl = _implFactory(ctx);
                    result = op.ImplMethod.Invoke(impl, args);
                }
                catch (TargetInvocationException tie) when (tie.InnerException != null)
                {
                    throw tie.InnerException;
                }
                return (200, WriteResponse(op, result));
            }
            catch (FaultException fe)
            {
                var detailType = fe.GetType().IsGenericType ? fe.GetType().GetGenericArguments()[0] : null;
                var detail = detailType != null ? fe.GetType().GetProperty("Detail")?.GetValue(fe) : null;
                var message = fe.Reason?.ToString() ?? fe.Message;
                _log($"  -> fault {(detailType?.Name ?? "FaultException")}: {message}");
                // Every FaultException is sent with faultcode s:Client, and the exception's own
                // Code is ignored. WCF writes the code the FaultException was created with.
                return Fault(op, "s:Client", message, detail, detailType);
            }
            catch (Exception e)
            {
                _log($"  -> server error in {op?.Name ?? "?"}: {e.GetType().Name}: {e.Message}");
                // The exception's own message goes back to the caller. WCF, unless
                // IncludeExceptionDetailInFaults is set, replaces it with a generic internal-error
                // fault.
                return Fault(op, "s:Server", e.Message, null);
            }
        }

        /// <summary>
        /// Headers are only collected as text, and a mustUnderstand attribute has no effect. WCF
        /// answers with a MustUnderstand fault when such a header is not processed.
        /// </summary>
        private static void ReadHeaders(XmlDictionaryReader reader, CallContext ctx)
        {
            if (reader.IsEmptyElement) { reader.Read(); return; }
            reader.ReadStartElement("Header", SoapNs);
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                var name = reader.LocalName;
                var xml = reader.ReadOuterXml();
                try
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(xml);
                    ctx.SoapHeaders[name] = doc.DocumentElement?.InnerText;
                }
                catch (XmlException)
                {
                    ctx.SoapHeaders[name] = null;
                }
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        private object[] ReadArguments(XmlDictionaryReader reader, SoapOperation op)
        {
            var args = new object[op.Parameters.Length];
            for (var i = 0; i < args.Length; i++)
            {
                var t = op.Parameters[i].ParameterType;
                args[i] = t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (reader.IsEmptyElement) { reader.Read(); return args; }
            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                var idx = Array.FindIndex(op.Parameters, p => p.Name == reader.LocalName);
                if (idx < 0)
                {
                    reader.Skip();
                }
                else
                {
                    var p = op.Parameters[idx];
                    var dcs = new DataContractSerializer(p.ParameterType, p.Name, reader.NamespaceURI);
                    args[idx] = dcs.ReadObject(reader, false);
                }
                reader.MoveToContent();
            }
            return args;
        }

        private byte[] WriteResponse(SoapOperation op, object result)
        {
            using var ms = new MemoryStream();
            using (var w = XmlDictionaryWriter.CreateTextWriter(ms, new UTF8Encoding(false), false))
            {
                w.WriteStartElement("s", "Envelope", SoapNs);
                w.WriteStartElement("s", "Body", SoapNs);
                w.WriteStartElement(op.Name + "Response", _ns);
                if (op.ReturnType != typeof(void))
                {
                    var dcs = new DataContractSerializer(op.ReturnType, op.Name + "Result", _ns);
                    dcs.WriteObject(w, result);
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.Flush();
            }
            return ms.ToArray();
        }

        private (int, byte[]) Fault(SoapOperation op, string code, string reason, object detail, Type detailType = null)
        {
            using var ms = new MemoryStream();
            using (var w = XmlDictionaryWriter.CreateTextWriter(ms, new UTF8Encoding(false), false))
            {
                w.WriteStartElement("s", "Envelope", SoapNs);
                w.WriteStartElement("s", "Body", SoapNs);
                w.WriteStartElement("s", "Fault", SoapNs);
                w.WriteElementString("faultcode", "", code);
                w.WriteStartElement("faultstring", "");
                w.WriteAttributeString("xml", "lang", null, "en-GB");
                w.WriteString(reason ?? "");
                w.WriteEndElement();
                if (detail != null)
                {
                    w.WriteStartElement("detail", "");
                    new DataContractSerializer(detailType ?? detail.GetType()).WriteObject(w, detail);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.Flush();
            }
            return (500, ms.ToArray());
        }
    }
}
