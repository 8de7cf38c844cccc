/*
 * Plain protobuf message classes whose public fields StagMessagesSerializer reads and writes. A
 * message-typed field such as Replay.location or Hit.hit_data nests one message in another, and
 * AmpGameClientData reaches Replay through its sessions. An optional integer field is paired with
 * a bool ...Specified flag. The tests show that the flag alone decides whether the value is
 * written, and that reading the field sets the flag to true. Fields without a flag, such as
 * Vector3's coordinates, are written even when zero.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace StagMessages
{
    // The message classes that StagMessagesSerializer reads and writes. Each derives from
    // ProtoBuf.Extensible, which implements IExtensible and keeps the fields the model has no case
    // for. Lists exist from creation, because Read adds to the list on the instance and never
    // assigns one back.
    public class AmpFacebookInfo : Extensible
    {
        public string my_id;
        public string opponent_id;
    }
    public class AmpGameClientData : Extensible
    {
        public uint token;
        /// <summary>
        /// Field 1 on the wire, tag byte 0x08 in the tests.
        /// </summary>
        public bool tokenSpecified;
        public uint adventure_type;
        public bool adventure_typeSpecified;
        public uint trek_type;
        public bool trek_typeSpecified;
        /// <summary>
        /// Field 4; decoding accepts it both packed and one value per tag, appending each value to
        /// this list.
        /// </summary>
        public List<uint> stand_version = new List<uint>();
        public List<AmpSession> sessions = new List<AmpSession>();
        public uint powerup_id;
        public bool powerup_idSpecified;
    }
    public class AmpSession : Extensible
    {
        public uint score;
        public Replay replay;
    }
    public class Hit : Extensible
    {
        public float time_offset;
        public HitData hit_data;
        public string entity_name;
        public string collider_name;
    }
    public class HitData : Extensible
    {
        public Vector3 point;
        public float distance;
        public uint hit_location;
        public uint left_right_direction;
        public uint full_direction;
        public bool moving;
        public Vector3 barycentric_coordinate;
        public int triangle_index;
    }
    public class Location : Extensible
    {
        public uint adventure_id;
        public bool adventure_idSpecified;
        public uint trek_id;
        public bool trek_idSpecified;
        public uint stand_id;
        public bool stand_idSpecified;
        public uint version_id;
        public bool version_idSpecified;
        public uint bonus_id;
        public bool bonus_idSpecified;
    }
    public class Miss : Extensible
    {
        public float time_offset;
    }
    public class Reload : Extensible
    {
        public float time_offset;
    }
    public class Replay : Extensible
    {
        /// <summary>
        /// Field 1; decoding into an existing Replay appends to the shots it already holds.
        /// </summary>
        public List<Shot> shots = new List<Shot>();
        public List<Reload> reloads = new List<Reload>();
        public List<Hit> hits = new List<Hit>();
        public List<Miss> misses = new List<Miss>();
        public uint powerup_id;
        public bool powerup_idSpecified;
        /// <summary>
        /// Field 6; decoding into a Replay that already has a Location merges into that same
        /// instance rather than replacing it.
        /// </summary>
        public Location location;
        public int random_seed;
        public bool random_seedSpecified;
    }
    public class Shot : Extensible
    {
        public float time_offset;
        public Vector3 origin;
        public Vector3 direction;
    }
    public class TournamentDescription : Extensible
    {
        public int trek_type;
        public List<int> site_versions = new List<int>();
        public int entry_fee;
        public int retry_fee;
        public int player_class;
        public List<int> prize_amounts = new List<int>();
        public string rules;
        public float promote_percentage;
        public float demote_percentage;
    }
    public class TournamentRecord : Extensible
    {
        public string name;
        /// <summary>
        /// Field 2; -1 takes a ten-byte varint because a negative int32 is sign-extended to 64
        /// bits.
        /// </summary>
        public int powerup;
    }
    public class Vector3 : Extensible
    {
        /// <summary>
        /// Field 1, written as a little-endian Fixed32, so 1.0f appears as 0000803F.
        /// </summary>
        public float x;
        public float y;
        public float z;
    }
}
