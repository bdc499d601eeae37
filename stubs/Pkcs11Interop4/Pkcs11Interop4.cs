// Stands in for Pkcs11Interop 4.x's high-level API (Pkcs11, Slot, Session, TokenInfo, ObjectAttribute,
// ObjectHandle, Mechanism): thin classes handing every call to the served Pkcs11Interop 5.3.0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Net.Pkcs11Interop.Common;

namespace Net.Pkcs11Interop.HighLevelAPI
{
    public class Pkcs11 : IDisposable
    {
        internal static readonly Pkcs11InteropFactories Factories = new Pkcs11InteropFactories();
        private readonly IPkcs11Library _library;

        public Pkcs11(string libraryPath, AppType appType)
        {
            _library = Factories.Pkcs11LibraryFactory.LoadPkcs11Library(Factories, Module(libraryPath), appType);
        }

        public Pkcs11(string libraryPath, AppType appType, InitType initType)
        {
            _library = Factories.Pkcs11LibraryFactory.LoadPkcs11Library(Factories, Module(libraryPath), appType, initType);
        }

        // The first driver the code tries (asepkcs.dll), missing here, is replaced by the module named
        // in PKCS11_MODULE, as on a machine with one card driver; the other driver paths stay missing.
        private static string Module(string libraryPath)
        {
            string module = Environment.GetEnvironmentVariable("PKCS11_MODULE");
            return !string.IsNullOrEmpty(module) && !File.Exists(libraryPath) && libraryPath.EndsWith("asepkcs.dll", StringComparison.OrdinalIgnoreCase) ? module : libraryPath;
        }

        public List<Slot> GetSlotList(SlotsType slotsType)
        {
            return _library.GetSlotList(slotsType).Select(s => new Slot(s)).ToList();
        }

        public void Dispose()
        {
            _library.Dispose();
        }
    }

    public class Slot
    {
        private readonly ISlot _slot;

        internal Slot(ISlot slot)
        {
            _slot = slot;
        }

        public TokenInfo GetTokenInfo()
        {
            return new TokenInfo(_slot.GetTokenInfo());
        }

        public Session OpenSession(SessionType sessionType)
        {
            return new Session(_slot.OpenSession(sessionType));
        }
    }

    public class TokenInfo
    {
        internal TokenInfo(ITokenInfo info)
        {
            SlotId = info.SlotId;
            ManufacturerId = info.ManufacturerId;
            Model = info.Model;
            Label = info.Label;
            SerialNumber = info.SerialNumber;
        }

        public ulong SlotId { get; }
        public string ManufacturerId { get; }
        public string Model { get; }
        public string Label { get; }
        public string SerialNumber { get; }
    }

    public class Session : IDisposable
    {
        private readonly ISession _session;

        internal Session(ISession session)
        {
            _session = session;
        }

        public void Login(CKU userType, string pin)
        {
            _session.Login(userType, pin);
        }

        public List<ObjectHandle> FindAllObjects(List<ObjectAttribute> attributes)
        {
            return _session.FindAllObjects(attributes.Select(a => a.Attribute).ToList()).Select(h => new ObjectHandle(h)).ToList();
        }

        public List<ObjectAttribute> GetAttributeValue(ObjectHandle objectHandle, List<CKA> attributes)
        {
            return _session.GetAttributeValue(objectHandle.Handle, attributes).Select(a => new ObjectAttribute(a)).ToList();
        }

        public byte[] Sign(Mechanism mechanism, ObjectHandle keyHandle, byte[] data)
        {
            return _session.Sign(mechanism.Value, keyHandle.Handle, data);
        }

        public void Dispose()
        {
            _session.Dispose();
        }
    }

    public class ObjectAttribute
    {
        internal IObjectAttribute Attribute { get; }

        internal ObjectAttribute(IObjectAttribute attribute)
        {
            Attribute = attribute;
        }

        public ObjectAttribute(CKA type, CKO value)
            : this(Pkcs11.Factories.ObjectAttributeFactory.Create(type, value))
        {
        }

        public ObjectAttribute(CKA type, CKC value)
            : this(Pkcs11.Factories.ObjectAttributeFactory.Create(type, value))
        {
        }

        public byte[] GetValueAsByteArray()
        {
            return Attribute.GetValueAsByteArray();
        }
    }

    public class ObjectHandle
    {
        internal IObjectHandle Handle { get; }

        internal ObjectHandle(IObjectHandle handle)
        {
            Handle = handle;
        }
    }

    public class Mechanism
    {
        internal IMechanism Value { get; }

        public Mechanism(CKM type)
        {
            Value = Pkcs11.Factories.MechanismFactory.Create(type);
        }
    }
}
