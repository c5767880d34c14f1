/*
 * A wave list whose indexer reads items as ISourceWave by going through the IWave-typed wave
 * indexer, with null for any other item.
 */
namespace SimView;



using rt_basic;
using SDFInterfaces;

public class TSourceWaveList : TWaveList, ISourceWaveList {
    public ISourceWave GetProperty_SourceWave(int argIndex) { return base[argIndex] as ISourceWave; }

    public new ISourceWave this[int index] {
        get { return GetProperty_SourceWave(index); }
    }
}
