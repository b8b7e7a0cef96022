/*
 * Contract exposing a UDL path that Select sets.
 */
namespace EvteRio.Contracts
{
    public interface IUdlPath
    {
        string UdlPath { get; }
        void Select();
    }
}
