/*
 * Turns IParserData objects into UTF-8 bytes and back through a two-layer envelope. The object is
 * serialized, wrapped in a ParserData holding its runtime type name, and the wrapper is serialized
 * again. Decoding reverses these steps and resolves the type name against a list of registered
 * types, so only types added through the constructor, AddType or AddTypes can be restored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.VelteRel.Debug;
using com.VelteRel.Serializer;

namespace com.VelteRel.Net.Parse
{
    public abstract class Parser
    {
        private readonly ISerializer _serializer;
        private List<Type> _types;

        protected Parser(ISerializer serializer, Type[] types = null)
        {
            _types = new List<Type>();
            AddTypes(types);
            _serializer = serializer;
        }

        /// <summary>
        /// Null and duplicate types are ignored, so the list holds each type once.
        /// </summary>
        public void AddType(Type type)
        {
            if (type != null && !_types.Contains(type))
                _types.Add(type);
        }

        public void AddTypes(Type[] types)
        {
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    AddType(types[i]);
                }
            }
        }

        public byte[] EncodingData(IParserData data)
        {
            if (data != null)
            {
                DebugManager.Log("Out Json Data: " + _serializer.Serialize(data));
                var parserData = new ParserData(data.GetType().ToString(), _serializer.Serialize(data));
                return Encoding.UTF8.GetBytes(_serializer.Serialize(parserData));
            }

            // Null input gives a one-byte array holding zero, not null.
            return new byte[1];
        }

        public IParserData DecodingData(byte[] data)
        {
            if (data != null)
            {
                DebugManager.Log("In Json Data: " + Encoding.UTF8.GetString(data));
                var parserData = (ParserData)_serializer.Deserialize(Encoding.UTF8.GetString(data), typeof(ParserData));

                if (parserData != null)
                {
                    // If the type name is unregistered, GetType returns null, and that null is
                    // passed to Deserialize as the target type.
                    return _serializer.Deserialize(parserData.Data, GetType(parserData.Type)) as IParserData;
                }

            }
            return null;
        }

        /// <summary>
        /// Matches on Type.ToString(), the same full name string that EncodingData stores in
        /// ParserData.Type.
        /// </summary>
        private Type GetType(string type)
        {
            for (int i = 0; i < _types.Count; i++)
            {
                if (_types[i] != null && type == _types[i].ToString())
                    return _types[i];
            }
            return null;
        }
    }
}
