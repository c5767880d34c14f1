/*
 * Names the modes the generator can run in, including custom and automatic.
 */
namespace PatternsGen.Classes;

public enum Modes
{
    mmNone,
    mmGenerate,
    mmUpdate,
    mmMerge,
    mmDelete,
    mmAll,
    mmCustom,
    mmAuto
}
