/*
 * xUnit checks of StagMessagesSerializer that compare encoded output byte for byte with hex
 * literals and inspect decoded objects, all through one shared instance. They cover tag layout,
 * field order, repeated forms, merging, unknown fields, refused types, presence flags, sign
 * extension and empty input.
 */
using System;
using System.IO;
using StagMessages;
using Xunit;
namespace Merge.Stag.Tests
{
    public class StagMessagesSerializerTests
    {
        private static readonly StagMessagesSerializer model = new StagMessagesSerializer();

        private static byte[] Encode(object message)
        {
            MemoryStream stream = new MemoryStream();
            model.Serialize(stream, message);
            return stream.ToArray();
        }

        /// <summary>
        /// When existing is given, Deserialize fills and returns that same object; when it is null,
        /// a new one comes back.
        /// </summary>
        private static T Decode<T>(byte[] bytes, T existing = null) where T : class
        {
            return (T)model.Deserialize(new MemoryStream(bytes), existing, typeof(T));
        }

        private static byte[] Hex(string hex)
        {
            // Spaces are stripped so literals can be grouped by field; each tag byte is the field
            // number shifted left three bits plus the wire type, e.g. 0x22 = 4 << 3 | 2.
            return Convert.FromHexString(hex.Replace(" ", ""));
        }

        private class DerivedHitData : HitData { }

        private class NotAMessage { }

        [Fact]
        public void Serialize_writes_field_numbers_and_wire_types()
        {
            Replay replay = new Replay { location = new Location { trek_id = 2, trek_idSpecified = true }, random_seed = 5, random_seedSpecified = true };
            replay.misses.Add(new Miss { time_offset = 1f });

            // Miss as field 4 (Fixed32 float inside), location as field 6, seed as varint field 7.
            Assert.Equal(Hex("22 05 0D 0000803F 32 02 10 02 38 05"), Encode(replay));
        }

        [Fact]
        public void Deserialize_reads_fields_in_any_order_and_both_repeated_forms()
        {
            // powerup_id (6) first, stand_version 1 and 2 packed then 3 unpacked, a session, token last.
            AmpGameClientData data = Decode<AmpGameClientData>(Hex("30 09 22 02 01 02 20 03 2A 02 08 07 08 2C"));

            // 0x30 is field 6 as a varint and 0x2C is 44; trek_type never appears, so its flag
            // stays false.
            Assert.True(data.powerup_idSpecified);
            Assert.Equal(9u, data.powerup_id);
            Assert.Equal(new uint[] { 1, 2, 3 }, data.stand_version);
            Assert.Equal(7u, Assert.Single(data.sessions).score);
            Assert.True(data.tokenSpecified);
            Assert.Equal(44u, data.token);
            Assert.False(data.trek_typeSpecified);
        }

        [Fact]
        public void Deserialize_into_existing_replaces_scalars_merges_messages_and_appends_lists()
        {
            Replay existing = new Replay { location = new Location { trek_id = 2, trek_idSpecified = true }, random_seed = 1, random_seedSpecified = true };
            existing.shots.Add(new Shot { time_offset = 1f });
            Location location = existing.location;

            // One shot, a location carrying only stand_id 3, and seed 8.
            Replay merged = Decode(Hex("0A 05 0D 00000040 32 02 18 03 38 08"), existing);

            Assert.Same(existing, merged);
            // The new shot, 00000040 = 2.0f, lands after the existing 1f shot, while a scalar such
            // as the seed is overwritten.
            Assert.Equal(new[] { 1f, 2f }, merged.shots.ConvertAll(shot => shot.time_offset));
            Assert.Same(location, merged.location);
            Assert.Equal(2u, location.trek_id);
            Assert.True(location.stand_idSpecified);
            Assert.Equal(3u, location.stand_id);
            Assert.Equal(8, merged.random_seed);
        }

        [Fact]
        public void Unknown_field_survives_decode_and_reencode()
        {
            // x = 1, then field 9 (varint 42), which Vector3 has no case for.
            Vector3 vector = Decode<Vector3>(Hex("0D 0000803F 48 2A"));

            // Decoding left y and z at zero, and encoding writes them as explicit zeros; the kept
            // field 9 (48 2A, value 42) comes after the known fields.
            Assert.Equal(Hex("0D 0000803F 15 00000000 1D 00000000 48 2A"), Encode(vector));
        }

        [Fact]
        public void Subtype_inside_a_message_and_type_outside_the_model_are_refused()
        {
            Hit hit = new Hit { hit_data = new DerivedHitData() };

            // Encoding refuses a value whose runtime type is a subclass of the field's type, and
            // both directions refuse a class the model does not know.
            Assert.Throws<InvalidOperationException>(() => Encode(hit));
            Assert.Throws<InvalidOperationException>(() => Encode(new NotAMessage()));
            Assert.Throws<InvalidOperationException>(() => Decode<NotAMessage>(new byte[0]));
        }

        [Fact]
        public void Specified_flag_alone_decides_presence()
        {
            Location location = new Location { trek_id = 5, stand_id = 0, stand_idSpecified = true };

            // trek_id 5 is dropped because its flag is false, while stand_id 0 is written as 18 00
            // because its flag is true.
            Assert.Equal(Hex("18 00"), Encode(location));
            Location read = Decode<Location>(Hex("18 00"));
            Assert.True(read.stand_idSpecified);
            Assert.False(read.trek_idSpecified);
        }

        [Fact]
        public void Negative_int32_is_sign_extended_to_ten_bytes()
        {
            TournamentRecord record = new TournamentRecord { powerup = -1 };

            byte[] bytes = Encode(record);

            // -1 as a 64-bit two's-complement varint is nine FF bytes and a final 01, ten bytes
            // after the 10 tag.
            Assert.Equal(Hex("10 FFFFFFFFFFFFFFFFFF01"), bytes);
            Assert.Equal(-1, Decode<TournamentRecord>(bytes).powerup);
        }

        [Fact]
        public void Empty_input_gives_an_empty_instance()
        {
            Replay replay = Decode<Replay>(new byte[0]);

            Assert.NotNull(replay);
            Assert.Empty(replay.shots);
            Assert.Null(replay.location);
            Assert.False(replay.random_seedSpecified);
        }
    }
}
