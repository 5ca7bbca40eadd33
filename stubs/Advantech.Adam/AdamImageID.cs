// Stand-in for the device library's tree image numbers: the ImgList_TreeView indices that
// FormMultipling compares with the tree's nodes and gives to the nodes it adds.
namespace Advantech.Adam
{
    public enum AdamImageID
    {
        IMAGE_INDEX_ADAMDEVICE_240 = 3,
        IMAGE_INDEX_FOLDER = 4,
        IMAGE_INDEX_FOLDER_SELECTED = 5,
        IMAGE_INDEX_DATAITEMS_ROOT = 6,
        IMAGE_INDEX_DATAITEMS_ROOT_SELECTED = 7,
        IMAGE_INDEX_UNITS = 11,
        IMAGE_INDEX_SIMULATION_SIGNAL = 13,
        IMAGE_INDEX_TEMPLATE1_ROOT = 15,
        IMAGE_INDEX_TEMPLATE2_ROOT = 16,
        IMAGE_INDEX_TEMPLATE1_1_VIRTUAL = 17,
        IMAGE_INDEX_TEMPLATE1_1_ACTUAL = 18,
        IMAGE_INDEX_TEMPLATE2_1_VIRTUAL = 19,
        IMAGE_INDEX_TEMPLATE2_1_ACTUAL = 20,
        IMAGE_INDEX_DEVICE_PARAMETER = 32,
        IMAGE_INDEX_ALARM_DEFINITION_LIMIT = 35,
        IMAGE_INDEX_ALARM_DEFINITION_DIGITAL = 36,
    }
}
