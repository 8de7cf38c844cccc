/*
 * Builds a Replay with shots, a reload, a hit, a miss, a location and a seed, and encodes it with
 * StagMessagesSerializer. It prints the size and hex of the result, then decodes those bytes into
 * a fresh Replay and prints counts and nested values to show what survived the round trip.
 */
using System;
using System.IO;
using StagMessages;
namespace Merge.Stag.Example
{
    /// <summary>
    /// Encodes a replay with StagMessagesSerializer and reads it back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Replay replay = new Replay();
            // Both direction vectors have unit length: (0, 0, 1) here and (0.6, 0, 0.8) on the
            // next line, since 0.36 + 0.64 = 1.
            replay.shots.Add(new Shot { time_offset = 0.5f, origin = new Vector3 { x = 1, y = 2, z = 3 }, direction = new Vector3 { z = 1 } });
            replay.shots.Add(new Shot { time_offset = 1.25f, origin = new Vector3 { x = 1, y = 2, z = 3 }, direction = new Vector3 { x = 0.6f, z = 0.8f } });
            replay.reloads.Add(new Reload { time_offset = 2f });
            replay.hits.Add(new Hit
            {
                time_offset = 1.3f,
                hit_data = new HitData { point = new Vector3 { x = 4, y = 2, z = 7 }, distance = 5.4f, moving = true, triangle_index = 17 },
                entity_name = "deer",
                collider_name = "head",
            });
            replay.misses.Add(new Miss { time_offset = 0.6f });
            // The Specified flags are what make trek_id, stand_id and random_seed get written; the
            // serializer tests show a nonzero value without its flag is dropped.
            replay.location = new Location { trek_id = 3, trek_idSpecified = true, stand_id = 2, stand_idSpecified = true };
            replay.random_seed = 12345;
            replay.random_seedSpecified = true;

            StagMessagesSerializer model = new StagMessagesSerializer();
            MemoryStream stream = new MemoryStream();
            model.Serialize(stream, replay);
            byte[] bytes = stream.ToArray();
            Console.WriteLine("encoded replay: {0} bytes", bytes.Length);
            Console.WriteLine(Convert.ToHexString(bytes));

            // Passing null as the existing instance makes Deserialize build a new Replay rather
            // than merge into one.
            Replay read = (Replay)model.Deserialize(new MemoryStream(bytes), null, typeof(Replay));
            Console.WriteLine("shots {0}, reloads {1}, hits {2}, misses {3}", read.shots.Count, read.reloads.Count, read.hits.Count, read.misses.Count);
            Hit hit = read.hits[0];
            Console.WriteLine("hit: entity {0}, collider {1}, triangle {2}", hit.entity_name, hit.collider_name, hit.hit_data.triangle_index);
            Console.WriteLine("location: trek {0}, stand {1}", read.location.trek_id, read.location.stand_id);
        }
    }
}
