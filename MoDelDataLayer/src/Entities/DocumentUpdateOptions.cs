/*
 * Bit flags with Save as zero, so HasFlag(Save) is always true; the later names alias values.
 */
using System;

namespace MoDel.DataLayer.Entities
{
    [Flags]
    public enum DocumentUpdateOptions
    {
        Save = 0b00,
        UpdateFillingTime = 0b01,
        NotSave = 0b10,

        None = Save,
        RefreshFillDate = UpdateFillingTime,
        DoNotSaveToDb = NotSave
    }
}
