/*
 * Serializes and deserializes thirteen StagMessages message types in the protocol buffers wire
 * format through protobuf-net, without reflection. GetKeyImpl turns a type into its index in
 * knownTypes. Serialize and Deserialize take that index as a key and pass the object to the
 * matching overload of Write or Read. Write emits the known fields in ascending field-number
 * order, writes nested messages as length-prefixed sub-items, and then appends any unknown fields
 * kept from an earlier read. Read loops over field headers, creates the target object on first use
 * or merges into one it was given, and recurses into nested messages. The array order and the case
 * numbers of both switches must stay in step.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using StagMessages;
namespace Merge.Stag
{
    /// <summary>
    /// Sealed model that protobuf-net calls instead of building serializers at run time. The
    /// library asks GetKeyImpl for a key once per type and then passes that key back into Serialize
    /// or Deserialize. The class holds no instance state. The only shared data is the static
    /// knownTypes array, so one instance can serve any number of calls.
    /// </summary>
    public sealed class StagMessagesSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Resolves a type to the key used by the two dispatch switches. The result is the type's
        /// position in knownTypes, so the key changes whenever the array order changes.
        /// </summary>
        protected override int GetKeyImpl(Type type)
        {
            // IndexOf compares Type objects exactly. A type that is not listed, including a class
            // derived from a listed message, gives -1, which tells the model it has no serializer
            // for it. For example, typeof(StagMessages.Replay) gives 8 and typeof(string) gives
            // -1.
            return global::System.Array.IndexOf(knownTypes, type);
        }
        /// <summary>
        /// value must be an instance of exactly the type at index key, or the cast in the chosen
        /// case throws InvalidCastException. A key outside 0 to 12 matches no case, and nothing is
        /// written.
        /// </summary>
        protected override void Serialize(int key, object value, ProtoWriter dest)
        {
            // Each case casts to one concrete message type so that overload resolution picks the
            // matching static Write. Case N must name the type at knownTypes[N].
            switch(key)
            {
                case 0: Write((StagMessages.AmpFacebookInfo)value, dest); break;
                case 1: Write((StagMessages.AmpGameClientData)value, dest); break;
                case 2: Write((StagMessages.AmpSession)value, dest); break;
                case 3: Write((StagMessages.Hit)value, dest); break;
                case 4: Write((StagMessages.HitData)value, dest); break;
                case 5: Write((StagMessages.Location)value, dest); break;
                case 6: Write((StagMessages.Miss)value, dest); break;
                case 7: Write((StagMessages.Reload)value, dest); break;
                case 8: Write((StagMessages.Replay)value, dest); break;
                case 9: Write((StagMessages.Shot)value, dest); break;
                case 10: Write((StagMessages.TournamentDescription)value, dest); break;
                case 11: Write((StagMessages.TournamentRecord)value, dest); break;
                case 12: Write((StagMessages.Vector3)value, dest); break;
            }
        }
        /// <summary>
        /// value is either null, which makes Read create a new instance, or an existing instance
        /// whose fields are overwritten or extended by what is read. The returned object is the one
        /// that was filled, which may not be the one passed in.
        /// </summary>
        protected override object Deserialize(int key, object value, ProtoReader source)
        {
            // The case numbers mirror Serialize and the knownTypes order. A mismatch would cast
            // the merge target to the wrong type and throw.
            switch(key)
            {
                case 0: return Read((StagMessages.AmpFacebookInfo)value, source);
                case 1: return Read((StagMessages.AmpGameClientData)value, source);
                case 2: return Read((StagMessages.AmpSession)value, source);
                case 3: return Read((StagMessages.Hit)value, source);
                case 4: return Read((StagMessages.HitData)value, source);
                case 5: return Read((StagMessages.Location)value, source);
                case 6: return Read((StagMessages.Miss)value, source);
                case 7: return Read((StagMessages.Reload)value, source);
                case 8: return Read((StagMessages.Replay)value, source);
                case 9: return Read((StagMessages.Shot)value, source);
                case 10: return Read((StagMessages.TournamentDescription)value, source);
                case 11: return Read((StagMessages.TournamentRecord)value, source);
                case 12: return Read((StagMessages.Vector3)value, source);
                // A key outside the known range yields null instead of an exception, so the caller
                // receives no object at all.
                default: return null;
            }
        }
        /// <summary>
        /// The position of each type in this array is its key. Inserting a type anywhere except the
        /// end shifts every later key, and both switches then need renumbering. For example, adding
        /// a type before Replay would move Replay from 8 to 9.
        /// </summary>
        private readonly static Type[] knownTypes = new Type[]
        {
            typeof(StagMessages.AmpFacebookInfo),
            typeof(StagMessages.AmpGameClientData),
            typeof(StagMessages.AmpSession),
            typeof(StagMessages.Hit),
            typeof(StagMessages.HitData),
            typeof(StagMessages.Location),
            typeof(StagMessages.Miss),
            typeof(StagMessages.Reload),
            typeof(StagMessages.Replay),
            typeof(StagMessages.Shot),
            typeof(StagMessages.TournamentDescription),
            typeof(StagMessages.TournamentRecord),
            typeof(StagMessages.Vector3),
			};

        /// <summary>
        /// Writes the body of the message only: fields 1 and 2 as length-prefixed UTF-8 strings.
        /// The caller is responsible for any outer header or length prefix when this message is
        /// nested.
        /// </summary>
        private static void Write(StagMessages.AmpFacebookInfo obj, ProtoWriter writer)
        {
            // The exact-type check makes a derived instance throw before anything is written. Its
            // extra members would otherwise be dropped without notice.
            System.Type type = typeof(StagMessages.AmpFacebookInfo);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                string var = obj.my_id;
                // A null string is left off the wire entirely. An empty string is still written as
                // a header byte (10 for field 1) plus a zero length, which is two bytes, so null
                // and empty stay distinct for readers that track presence.
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(var, writer);
                }
            }
            {
                string var = obj.opponent_id;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(var, writer);
                }
            }
            // Writes back the unknown fields that Read stored through reader.AppendExtensionData.
            // Fields from a newer schema therefore survive a read–write round trip. They are
            // placed after the known fields.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// obj may be null or an existing instance to merge into. Fields present on the wire
        /// overwrite the matching members, and fields absent from the wire leave the members as
        /// they were.
        /// </summary>
        private static StagMessages.AmpFacebookInfo Read(StagMessages.AmpFacebookInfo obj, ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current sub-item or the end of the
            // stream. That ends the loop, so the same method serves both top-level and nested
            // reads.
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        // The instance is created only when the first field arrives. NoteObject
                        // registers it with the reader as the object currently being built.
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpFacebookInfo()), reader);
                        // Field 1 must be length-delimited, and ReadString decodes its bytes as
                        // UTF-8.
                        string var = reader.ReadString();
                        if(var != null) obj.my_id = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpFacebookInfo()), reader);
                        string var = reader.ReadString();
                        if(var != null) obj.opponent_id = var;
                        break;
                    }
                    // A field number this code does not know is handed to the object's extension
                    // storage, not skipped, so that Write can emit it again later.
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpFacebookInfo()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            // An empty body, such as a nested message with length 0, still produces an instance.
            // As a result this Read never returns null.
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpFacebookInfo()), reader);
            return obj;
        }
        /// <summary>
        /// Writes fields 1 to 6 in number order. The four scalar fields are optional and gated by
        /// their Specified flags. The two lists are repeated fields written one element per header.
        /// </summary>
        private static void Write(StagMessages.AmpGameClientData obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.AmpGameClientData);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            // Only a set Specified flag causes output. A token of 0 with the flag set is written
            // as the two bytes 8 and 0, while a token with the flag cleared is written as nothing.
            if(obj.tokenSpecified)
            {
                uint var = obj.token;
                // The header byte is (field << 3) | wire type, so field 1 as a varint gives 8. All
                // field numbers in this class are below 16, so every header here fits in one byte.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            if(obj.adventure_typeSpecified)
            {
                uint var = obj.adventure_type;
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            if(obj.trek_typeSpecified)
            {
                uint var = obj.trek_type;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            {
                // Written unpacked, with one header per element. Three versions give three
                // tag-and-varint pairs: 6 bytes when each value is below 128. Read accepts both
                // this form and the packed form.
                List<uint> var = obj.stand_version;
                // A null list writes nothing, and so does an empty list. Readers cannot tell these
                // two cases apart.
                if(var != null)
                {
                    foreach(uint val in var)
                    {
                        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                        ProtoWriter.WriteUInt32(val, writer);
                    }
                }
            }
            {
                // Each session becomes its own field-5 entry with header byte 42 ((5 << 3) | 2),
                // followed by its length and its body.
                List<StagMessages.AmpSession> var = obj.sessions;
                if(var != null)
                {
                    foreach(StagMessages.AmpSession val in var)
                    {
                        ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        // StartSubItem reserves room for the length prefix, and EndSubItem fills
                        // it in once the nested body is complete. Every start must be matched by
                        // an end using the same token, or the length and the bytes that follow are
                        // corrupted.
                        SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                        // This recursion writes the whole session, including its nested replay,
                        // inside the length-prefixed block.
                        Write(val, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // powerup_id is field 6 and is written after the sessions so that fields stay in
            // ascending order. Read accepts the fields in any order.
            if(obj.powerup_idSpecified)
            {
                uint var = obj.powerup_id;
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Merges the wire data into obj, or into a new instance when obj is null. A later
        /// occurrence of a scalar field overwrites an earlier one.
        /// </summary>
        private static StagMessages.AmpGameClientData Read(StagMessages.AmpGameClientData obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.token = var;
                        // Setting the flag records that the field was present, so writing this
                        // object again emits field 1 even when the value is 0.
                        obj.tokenSpecified = true;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.adventure_type = var;
                        obj.adventure_typeSpecified = true;
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.trek_type = var;
                        obj.trek_typeSpecified = true;
                        break;
                    }
                    case 4:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        List<uint> var = obj.stand_version ?? new List<uint>();
                        // A repeated scalar may arrive packed, as one length-delimited block of
                        // varints, or unpacked, as one header per value. Both forms are accepted.
                        // For example, the values 1, 2, 3 arrive packed as 34 3 1 2 3 and unpacked
                        // as 32 1 32 2 32 3.
                        if(reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // HasSubValue stays true while bytes remain inside the packed block,
                            // so the loop consumes exactly the block's declared length.
                            while(ProtoReader.HasSubValue(WireType.Variant, reader))
                                var.Add(reader.ReadUInt32());
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // The first value's header has already been read. TryReadFieldHeader
                            // consumes the next header only if it carries this same field number,
                            // so consecutive values are collected here and any other field is left
                            // for the outer loop.
                            int field2 = reader.FieldNumber;
                            do
                                var.Add(reader.ReadUInt32());
                            while(reader.TryReadFieldHeader(field2));
                        }
                        break;
                    }
                    case 5:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        // Sessions are always repeated messages, each in its own length-delimited
                        // entry. Consecutive entries are read in one pass through the do/while
                        // loop below.
                        List<StagMessages.AmpSession> var = obj.sessions ?? new List<StagMessages.AmpSession>();
                        int field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null makes each element a fresh AmpSession, so list elements
                            // are never merged into one another.
                            StagMessages.AmpSession val = Read((StagMessages.AmpSession)null, reader);
                            // EndSubItem restores the outer read limit and checks that the nested
                            // read stopped at the end of its declared length.
                            ProtoReader.EndSubItem(token, reader);
                            var.Add(val);
                        }
                        while(reader.TryReadFieldHeader(field2));
                        break;
                    }
                    case 6:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.powerup_id = var;
                        obj.powerup_idSpecified = true;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpGameClientData()), reader);
            return obj;
        }
        /// <summary>
        /// score has no presence flag and is always written, even when it is 0 (two bytes: 8 and
        /// 0). The replay is written only when it is non-null.
        /// </summary>
        private static void Write(StagMessages.AmpSession obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.AmpSession);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                // uint values travel as unsigned varints, so a score of 300 takes two bytes after
                // its header and any value below 128 takes one.
                uint var = obj.score;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            {
                StagMessages.Replay var = obj.replay;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Field 1 overwrites score. Field 2 merges into any replay already on the object, and
        /// unknown fields go to extension storage.
        /// </summary>
        private static StagMessages.AmpSession Read(StagMessages.AmpSession obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpSession()), reader);
                        uint var = reader.ReadUInt32();
                        obj.score = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpSession()), reader);
                        // The current replay is passed to Read, so a second field-2 entry on the
                        // wire extends the first one instead of replacing it, following protocol
                        // buffers merge rules.
                        StagMessages.Replay var = obj.replay;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        StagMessages.Replay val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Read for these types returns the instance it was given or a new one, so
                        // the replay member is replaced only when the object had none before.
                        if(val != null) obj.replay = val;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpSession()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.AmpSession()), reader);
            return obj;
        }
        /// <summary>
        /// Writes time_offset (field 1), the optional nested hit_data (field 2), and two optional
        /// strings (fields 3 and 4). The float field is written even when it is 0.
        /// </summary>
        private static void Write(StagMessages.Hit obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Hit);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                // A float is written as Fixed32: four little-endian bytes after header byte 9 ((1
                // << 3) | 1 would be Fixed64, so here it is (1 << 3) | 5 = 13). That is always
                // five bytes in total.
                float var = obj.time_offset;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            {
                // hit_data is nested as a length-prefixed HitData body. Field 2 with wire type
                // String gives header byte 18.
                StagMessages.HitData var = obj.hit_data;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                string var = obj.entity_name;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(var, writer);
                }
            }
            {
                string var = obj.collider_name;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(var, writer);
                }
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads a Hit, merging a repeated hit_data entry into the existing nested object, as
        /// AmpSession does for replay.
        /// </summary>
        private static StagMessages.Hit Read(StagMessages.Hit obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Hit()), reader);
                        // ReadSingle expects the Fixed32 wire type that Write uses for this field.
                        float var = reader.ReadSingle();
                        obj.time_offset = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Hit()), reader);
                        // The existing hit_data is passed in so that its point and
                        // barycentric_coordinate can be merged in turn.
                        StagMessages.HitData var = obj.hit_data;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        StagMessages.HitData val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.hit_data = val;
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Hit()), reader);
                        string var = reader.ReadString();
                        if(var != null) obj.entity_name = var;
                        break;
                    }
                    case 4:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Hit()), reader);
                        string var = reader.ReadString();
                        if(var != null) obj.collider_name = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Hit()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Hit()), reader);
            return obj;
        }
        /// <summary>
        /// Writes eight fields. The two Vector3 members are optional nested messages, and the other
        /// six are written even when they hold 0 or false, because they have no presence flag.
        /// </summary>
        private static void Write(StagMessages.HitData obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.HitData);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                // point is field 1, and when present it adds a header byte, a length byte, and a
                // 15-byte Vector3 body.
                StagMessages.Vector3 var = obj.point;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                float var = obj.distance;
                // distance is written as Fixed32 under header byte 21 ((2 << 3) | 5).
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            {
                uint var = obj.hit_location;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            {
                uint var = obj.left_right_direction;
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            {
                uint var = obj.full_direction;
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            {
                // A bool is a one-byte varint, 0 or 1, after header byte 48 ((6 << 3) | 0).
                bool var = obj.moving;
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(var, writer);
            }
            {
                StagMessages.Vector3 var = obj.barycentric_coordinate;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                // WriteInt32 with Variant sign-extends negative values to 64 bits, so a
                // triangle_index of -1 takes ten bytes after its header while 0 to 127 take one.
                int var = obj.triangle_index;
                ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads a HitData. Each scalar case overwrites its member, and each Vector3 case merges
        /// into the existing vector.
        /// </summary>
        private static StagMessages.HitData Read(StagMessages.HitData obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        // Merging into the current point means a Vector3 body that omits a
                        // coordinate leaves that coordinate as it was on the existing instance.
                        StagMessages.Vector3 var = obj.point;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        StagMessages.Vector3 val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.point = val;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        float var = reader.ReadSingle();
                        obj.distance = var;
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.hit_location = var;
                        break;
                    }
                    case 4:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.left_right_direction = var;
                        break;
                    }
                    case 5:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        uint var = reader.ReadUInt32();
                        obj.full_direction = var;
                        break;
                    }
                    case 6:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        // ReadBoolean turns the varint into a bool, so 0 gives false and 1 gives
                        // true.
                        bool var = reader.ReadBoolean();
                        obj.moving = var;
                        break;
                    }
                    case 7:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        StagMessages.Vector3 var = obj.barycentric_coordinate;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        StagMessages.Vector3 val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.barycentric_coordinate = val;
                        break;
                    }
                    case 8:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        // ReadInt32 reverses the sign extension applied by WriteInt32, so the
                        // ten-byte form of -1 comes back as -1.
                        int var = reader.ReadInt32();
                        obj.triangle_index = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.HitData()), reader);
            return obj;
        }
        /// <summary>
        /// All five ids are optional and gated by Specified flags. With every flag cleared the body
        /// is empty, and as Replay field 6 it is written as just the two bytes 50 and 0.
        /// </summary>
        private static void Write(StagMessages.Location obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Location);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            // adventure_id is field 1. Each later id follows in ascending field order.
            if(obj.adventure_idSpecified)
            {
                uint var = obj.adventure_id;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            if(obj.trek_idSpecified)
            {
                uint var = obj.trek_id;
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            if(obj.stand_idSpecified)
            {
                uint var = obj.stand_id;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            if(obj.version_idSpecified)
            {
                uint var = obj.version_id;
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            if(obj.bonus_idSpecified)
            {
                uint var = obj.bonus_id;
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Each case stores the id and sets its Specified flag, so exactly the ids that were
        /// present are written again on the next Write.
        /// </summary>
        private static StagMessages.Location Read(StagMessages.Location obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
                        uint var = reader.ReadUInt32();
                        obj.adventure_id = var;
                        // Without this flag the id would be read but left out of the next write.
                        obj.adventure_idSpecified = true;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
                        uint var = reader.ReadUInt32();
                        obj.trek_id = var;
                        obj.trek_idSpecified = true;
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
                        uint var = reader.ReadUInt32();
                        obj.stand_id = var;
                        obj.stand_idSpecified = true;
                        break;
                    }
                    case 4:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
                        uint var = reader.ReadUInt32();
                        obj.version_id = var;
                        obj.version_idSpecified = true;
                        break;
                    }
                    case 5:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
                        uint var = reader.ReadUInt32();
                        obj.bonus_id = var;
                        obj.bonus_idSpecified = true;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Location()), reader);
            return obj;
        }
        /// <summary>
        /// Same layout as Reload: a single float in field 1, always written. As an element of
        /// Replay.misses each Miss costs seven bytes: header 34, length 5, and a five-byte body.
        /// </summary>
        private static void Write(StagMessages.Miss obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Miss);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                float var = obj.time_offset;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// The only known field is time_offset. Any other field number is kept as extension data.
        /// </summary>
        private static StagMessages.Miss Read(StagMessages.Miss obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Miss()), reader);
                        float var = reader.ReadSingle();
                        obj.time_offset = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Miss()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Miss()), reader);
            return obj;
        }
        /// <summary>
        /// A single float time_offset, always written, so the body is always five bytes plus any
        /// extension data.
        /// </summary>
        private static void Write(StagMessages.Reload obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Reload);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                float var = obj.time_offset;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads Reload's one known field and keeps any other field as extension data.
        /// </summary>
        private static StagMessages.Reload Read(StagMessages.Reload obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Reload()), reader);
                        float var = reader.ReadSingle();
                        obj.time_offset = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Reload()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Reload()), reader);
            return obj;
        }
        /// <summary>
        /// Replay is the largest message here. It holds four repeated nested lists (fields 1 to 4),
        /// an optional powerup id, an optional nested location, and an optional random seed,
        /// written in that field order.
        /// </summary>
        private static void Write(StagMessages.Replay obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Replay);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                // Each shot is written as its own field-1 entry with header byte 10, followed by a
                // length-prefixed Shot body.
                List<StagMessages.Shot> var = obj.shots;
                if(var != null)
                {
                    foreach(StagMessages.Shot val in var)
                    {
                        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                // Reloads follow under field 2 (header 18), each with its own length prefix.
                List<StagMessages.Reload> var = obj.reloads;
                if(var != null)
                {
                    foreach(StagMessages.Reload val in var)
                    {
                        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                // Hits use field 3 (header 26). Each body can contain a nested HitData, which in
                // turn nests two Vector3 bodies.
                List<StagMessages.Hit> var = obj.hits;
                if(var != null)
                {
                    foreach(StagMessages.Hit val in var)
                    {
                        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                // Misses use field 4 (header 34).
                List<StagMessages.Miss> var = obj.misses;
                if(var != null)
                {
                    foreach(StagMessages.Miss val in var)
                    {
                        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // powerup_id is field 5 and is written only when its flag is set.
            if(obj.powerup_idSpecified)
            {
                uint var = obj.powerup_id;
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(var, writer);
            }
            {
                // location is field 6 and is written only when it is non-null. An empty Location
                // still produces a header and a zero length.
                StagMessages.Location var = obj.location;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            // random_seed is a signed int, so a negative seed takes ten bytes after its header
            // byte 56.
            if(obj.random_seedSpecified)
            {
                int var = obj.random_seed;
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads the four repeated lists one entry at a time and merges the nested location. The
        /// two optional scalars set their Specified flags.
        /// </summary>
        private static StagMessages.Replay Read(StagMessages.Replay obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        List<StagMessages.Shot> var = obj.shots ?? new List<StagMessages.Shot>();
                        // The loop condition collects a run of consecutive field-1 entries. Shots
                        // that arrive later, after other fields, enter this case again.
                        int field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each Shot is read into a new instance, so two shots on the wire
                            // remain two list elements.
                            StagMessages.Shot val = Read((StagMessages.Shot)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            var.Add(val);
                        }
                        while(reader.TryReadFieldHeader(field2));
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        List<StagMessages.Reload> var = obj.reloads ?? new List<StagMessages.Reload>();
                        int field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each Reload entry is its own sub-item, so EndSubItem must follow
                            // every element read.
                            StagMessages.Reload val = Read((StagMessages.Reload)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            var.Add(val);
                        }
                        while(reader.TryReadFieldHeader(field2));
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        List<StagMessages.Hit> var = obj.hits ?? new List<StagMessages.Hit>();
                        int field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A Hit body may contain unknown fields, which are kept in that Hit's
                            // own extension data, not in the Replay's.
                            StagMessages.Hit val = Read((StagMessages.Hit)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            var.Add(val);
                        }
                        while(reader.TryReadFieldHeader(field2));
                        break;
                    }
                    case 4:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        List<StagMessages.Miss> var = obj.misses ?? new List<StagMessages.Miss>();
                        int field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Misses are read the same way as reloads, as separate length-prefixed
                            // entries.
                            StagMessages.Miss val = Read((StagMessages.Miss)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            var.Add(val);
                        }
                        while(reader.TryReadFieldHeader(field2));
                        break;
                    }
                    case 5:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        uint var = reader.ReadUInt32();
                        obj.powerup_id = var;
                        // The flag marks the powerup as present, so Write emits field 5 again.
                        obj.powerup_idSpecified = true;
                        break;
                    }
                    case 6:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        StagMessages.Location var = obj.location;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // A repeated field-6 entry merges into the existing Location, so ids from
                        // both entries accumulate.
                        StagMessages.Location val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.location = val;
                        break;
                    }
                    case 7:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        int var = reader.ReadInt32();
                        obj.random_seed = var;
                        // The Specified flag preserves whether a seed was present, even when its
                        // value is 0.
                        obj.random_seedSpecified = true;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Replay()), reader);
            return obj;
        }
        /// <summary>
        /// Writes time_offset, then the optional origin and direction vectors as nested field-2 and
        /// field-3 sub-items.
        /// </summary>
        private static void Write(StagMessages.Shot obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Shot);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                float var = obj.time_offset;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            {
                // A null origin is left out. A present origin adds 17 bytes: header 18, length 15,
                // and three five-byte coordinates.
                StagMessages.Vector3 var = obj.origin;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                StagMessages.Vector3 var = obj.direction;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(var, writer);
                    Write(var, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads a Shot, merging the nested vectors into any that the instance already holds.
        /// </summary>
        private static StagMessages.Shot Read(StagMessages.Shot obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Shot()), reader);
                        float var = reader.ReadSingle();
                        obj.time_offset = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Shot()), reader);
                        // Passing the existing origin lets a Vector3 body with only some
                        // coordinates update just those coordinates.
                        StagMessages.Vector3 var = obj.origin;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        StagMessages.Vector3 val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.origin = val;
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Shot()), reader);
                        StagMessages.Vector3 var = obj.direction;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        StagMessages.Vector3 val = Read(var, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.direction = val;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Shot()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Shot()), reader);
            return obj;
        }
        /// <summary>
        /// Writes nine fields. The five ints and two floats are written even when they are 0, the
        /// two int lists are repeated unpacked varints, and rules is an optional string.
        /// </summary>
        private static void Write(StagMessages.TournamentDescription obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.TournamentDescription);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                // trek_type here is a signed int, unlike the uint of the same name in
                // AmpGameClientData, so negative values use the ten-byte varint form.
                int var = obj.trek_type;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            {
                List<int> var = obj.site_versions;
                if(var != null)
                {
                    // Each version is written under header byte 16 ((2 << 3) | 0), one header per
                    // value.
                    foreach(int val in var)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(val, writer);
                    }
                }
            }
            {
                int var = obj.entry_fee;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            {
                int var = obj.retry_fee;
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            {
                int var = obj.player_class;
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            {
                // Prize amounts use header byte 48. A negative amount takes eleven bytes in total:
                // one header byte plus ten value bytes.
                List<int> var = obj.prize_amounts;
                if(var != null)
                {
                    foreach(int val in var)
                    {
                        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(val, writer);
                    }
                }
            }
            {
                // rules is field 7. A null value omits the field, while an empty string still
                // writes a header byte and a zero length.
                string var = obj.rules;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(var, writer);
                }
            }
            {
                // The two percentages are Fixed32 floats under header bytes 69 ((8 << 3) | 5) and
                // 77 ((9 << 3) | 5), five bytes each.
                float var = obj.promote_percentage;
                ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            {
                float var = obj.demote_percentage;
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads a TournamentDescription. The int lists accept both packed and unpacked input, and
        /// each scalar overwrites its member.
        /// </summary>
        private static StagMessages.TournamentDescription Read(StagMessages.TournamentDescription obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        int var = reader.ReadInt32();
                        obj.trek_type = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        List<int> var = obj.site_versions ?? new List<int>();
                        // Packed input arrives under header byte 18, and its values are read until
                        // the block's length is used up.
                        if(reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while(ProtoReader.HasSubValue(WireType.Variant, reader))
                                var.Add(reader.ReadInt32());
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // Unpacked input: this value's header is already consumed, and further
                            // values are read only while the next header is also field 2.
                            int field2 = reader.FieldNumber;
                            do
                                var.Add(reader.ReadInt32());
                            while(reader.TryReadFieldHeader(field2));
                        }
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        int var = reader.ReadInt32();
                        obj.entry_fee = var;
                        break;
                    }
                    case 4:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        int var = reader.ReadInt32();
                        obj.retry_fee = var;
                        break;
                    }
                    case 5:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        int var = reader.ReadInt32();
                        obj.player_class = var;
                        break;
                    }
                    case 6:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        List<int> var = obj.prize_amounts ?? new List<int>();
                        // prize_amounts uses the same two-form decoding as site_versions, keyed to
                        // field 6.
                        if(reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while(ProtoReader.HasSubValue(WireType.Variant, reader))
                                var.Add(reader.ReadInt32());
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int field2 = reader.FieldNumber;
                            do
                                var.Add(reader.ReadInt32());
                            while(reader.TryReadFieldHeader(field2));
                        }
                        break;
                    }
                    case 7:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        string var = reader.ReadString();
                        // ReadString reads the length-delimited bytes of field 7 as UTF-8 text.
                        if(var != null) obj.rules = var;
                        break;
                    }
                    case 8:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        // promote_percentage is read as a Fixed32 float, matching how Write emits
                        // field 8.
                        float var = reader.ReadSingle();
                        obj.promote_percentage = var;
                        break;
                    }
                    case 9:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        float var = reader.ReadSingle();
                        obj.demote_percentage = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentDescription()), reader);
            return obj;
        }
        /// <summary>
        /// Writes the optional name string (field 1) and the powerup int (field 2), which is
        /// written even when it is 0.
        /// </summary>
        private static void Write(StagMessages.TournamentRecord obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.TournamentRecord);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                string var = obj.name;
                if(var != null)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(var, writer);
                }
            }
            {
                // A negative powerup takes ten varint bytes, and 0 still costs two bytes (16 and
                // 0).
                int var = obj.powerup;
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads name and powerup. Any other field number is kept as extension data for a later
        /// Write.
        /// </summary>
        private static StagMessages.TournamentRecord Read(StagMessages.TournamentRecord obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentRecord()), reader);
                        string var = reader.ReadString();
                        if(var != null) obj.name = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentRecord()), reader);
                        int var = reader.ReadInt32();
                        obj.powerup = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentRecord()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.TournamentRecord()), reader);
            return obj;
        }
        /// <summary>
        /// Writes x, y and z as Fixed32 floats under header bytes 13, 21 and 29. The body is always
        /// exactly 15 bytes plus any extension data, whatever the values are.
        /// </summary>
        private static void Write(StagMessages.Vector3 obj, ProtoWriter writer)
        {
            System.Type type = typeof(StagMessages.Vector3);
            if(obj.GetType() != type)
                TypeModel.ThrowUnexpectedSubtype(type, obj.GetType());
            {
                float var = obj.x;
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            {
                float var = obj.y;
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            {
                float var = obj.z;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(var, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Coordinates missing from the wire keep whatever the instance already held, which is what
        /// lets a partial Vector3 merge into an existing one.
        /// </summary>
        private static StagMessages.Vector3 Read(StagMessages.Vector3 obj, ProtoReader reader)
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
                switch(field)
                {
                    case 1:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Vector3()), reader);
                        // The four bytes are read as a little-endian IEEE 754 single, the same
                        // format that WriteSingle produced.
                        float var = reader.ReadSingle();
                        obj.x = var;
                        break;
                    }
                    case 2:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Vector3()), reader);
                        float var = reader.ReadSingle();
                        obj.y = var;
                        break;
                    }
                    case 3:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Vector3()), reader);
                        float var = reader.ReadSingle();
                        obj.z = var;
                        break;
                    }
                    default:
                    {
                        if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Vector3()), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
                }
            if(obj == null) ProtoReader.NoteObject((obj = new StagMessages.Vector3()), reader);
            return obj;
        }
    }
}
