/*
 * A wave list whose indexer reads items as IPlottedWave by going through the IWave-typed wave
 * indexer, with null for any other item.
 */
namespace SimView;



using rt_basic;
using SDFInterfaces;

public class TPlottedWaveList : TWaveList, IPlottedWaveList {
    public IPlottedWave GetProperty_PlottedWave(int argIndex) { return base[argIndex] as IPlottedWave; }

    public new IPlottedWave this[int index] {
        get { return GetProperty_PlottedWave(index); }
    }
}
