/*
 * Six container kinds, with explicit int values 0 through 5.
 */
namespace AbstractContainerDefs {
public enum ContainerKind : int {
eList = 0,eSortedList = 1,eSTree = 2,eQuadTree = 3,eFtree = 4,eBucketList = 5
}

}
