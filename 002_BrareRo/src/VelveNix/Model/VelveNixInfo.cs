using System;
using System.Collections.Generic;
using ProtoBuf;

namespace VelveNix.Model
{
    /// <summary>
    /// f4v video info: intro start/end, the PfvMeta and Mp4 header files and the segments.
    /// Kept with protobuf-net as the local copy of a downloaded video.
    /// </summary>
    [ProtoContract]
    public class VelveNixInfo
    {
        [ProtoMember(1)]
        public TimeSpan? StartTime { get; set; }

        [ProtoMember(2)]
        public TimeSpan? EndTime { get; set; }

        [ProtoMember(3)]
        public string PfvMetaUrl { get; set; }

        [ProtoMember(4)]
        public long PfvMetaSize { get; set; }

        [ProtoMember(5)]
        public string Mp4HeaderUrl { get; set; }

        [ProtoMember(6)]
        public long Mp4HeaderSize { get; set; }

        [ProtoMember(7)]
        public List<VelveNixSegment> SegmentList { get; set; }
    }

    /// <summary>
    /// One segment file: its address, whole size and the size of its meta prefix.
    /// </summary>
    [ProtoContract]
    public class VelveNixSegment
    {
        [ProtoMember(1)]
        public string Url { get; set; }

        [ProtoMember(2)]
        public long TotalSize { get; set; }

        [ProtoMember(3)]
        public long MetaSize { get; set; }
    }
}
