/*
 * Holds an album's episode state: the current and next EpisodeInfo plus id lists and a count, each
 * bound by its own member name.
 */
using System.Collections.Generic;

namespace TorleLio
{
    public class Tv
    {
        public EpisodeInfo current;
        public EpisodeInfo next;
        public List<string> other;
        public List<string> block;
        public string block_now;
        public int count;
    }
}
