/*
 * Narrows the primitive list's indexer so that items read as IWave, with null when an item is not
 * one.
 */
namespace SimView;



using rt_basic;
using SDFInterfaces;

public class TWaveList : TPrimitiveList, IWaveList {
    public IWave GetProperty_Wave(int argIndex) { return base[argIndex] as IWave; }

    public new IWave this[int index] {
        get { return GetProperty_Wave(index); }
    }
}
