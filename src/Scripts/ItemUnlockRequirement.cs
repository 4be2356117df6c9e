using UnityEngine;

//On an item's holder (collab, sponsor and visual-only items): the item unlocks when a saved figure reaches the required amount.
//An item without this script counts as unlocked.
public class ItemUnlockRequirement : MonoBehaviour
{
    public string requirementDataString; //the DataCollection key whose saved figure unlocks the item
    public int requirementAmount;
    public int progress;
    public float oldProgress; //progress when the crush started, for the progress bars
    public bool progressed;
    public Sprite requirementImage;
    public string infoString;
    public bool visualItemShowColor;

    public bool ThisItemIsUnlocked()
    {
        progress = DataCollection.GetIntegerData(requirementDataString);
        if (progress > oldProgress)
        {
            progressed = true;
        }
        return DataCollection.CompareDataForRequestedString(requirementDataString, requirementAmount, 0f);
    }
}
