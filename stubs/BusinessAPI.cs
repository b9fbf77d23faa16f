// Stand-in for the business API's server, which cannot be had here: it holds the actions that
// callers save to it, oldest first.
using System.Collections.Generic;

namespace Privevex.Noah.BusinessAPI
{
    public class DataType
    {
        public int Code { get; set; }
        public int Format { get; set; }
    }

    public class Action
    {
        public DataType DataType { get; set; }
        public byte[] PublicData { get; set; }
    }

    public static class ActionStore
    {
        public static readonly List<Action> Actions = new List<Action>();
    }
}
