// Stand-in for the host framework's API contracts (REX.API) and its section-dimensions record
// (REX.Geometry). Written from the callers in src/.
using System.Collections.Generic;

namespace REX.API
{
    public class REXElementData { }
    public interface IReinforcement { }
    public interface IAutomation
    {
        List<string> Execute(List<object> Element, string Template, bool Progress);
        List<string> Execute(object Element, string Template);
    }
    public interface IExtensionAPI
    {
        IAutomation Automation { get; }
        IReinforcement Reinforcement { get; }
    }
}

namespace REX.Geometry
{
    /// <summary>Section dimensions in base units (m).</summary>
    public class REXSectionDimens
    {
        public double b, b2, bf, bf2, h, hadd, hadd2, r, r2, rad, tf, tf2, tw, w, w2;
    }
}
