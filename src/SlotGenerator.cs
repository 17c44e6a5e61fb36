/*
 * Refills a top-of-column slot with new simple chips. Start removes this component from any other
 * slot. Update spawns a chip just above the slot when gravity is allowed and the slot holds no
 * chip or block, at most once per delay.
 */
using UnityEngine;

[RequireComponent(typeof (Slot))]
[RequireComponent(typeof (SlotForChip))]
public class SlotGenerator : MonoBehaviour {

    public Slot slot;
    public SlotForChip slotForChip;
    public Chip chip;

    /// <summary>
    /// Starting at -10 lets the first spawn happen at once instead of after a delay.
    /// </summary>
    float lastTime = -10f;
    float delay = 0.15f;

    private void Awake () {
        slot = GetComponent<Slot>();
        slotForChip = GetComponent<SlotForChip>();
    }

    private void Start () {
        if (!IsSlotGenerator(slot.x, slot.y)) {
            Destroy(this);
        }
    }

    private void Update () {
        if (!SessionAssistant.main.CanIGravity()) return;
        if (slotForChip.GetChip()) return;
        if (slot.GetBlock()) return;
        
        if (lastTime + delay > Time.time) {
            return;
        } else {
            lastTime = Time.time;
        }

        FieldAssistant.main.GetNewSimpleChip(slot.x, slot.y, transform.position + new Vector3(0, 0.2f, 0));
    }
     
    /// <summary>
    /// A slot is a generator if it is on the top row or no slot exists above it in column _x.
    /// </summary>
    public bool IsSlotGenerator(int _x, int _y) {
        if (_y == FieldAssistant.height - 1) return true;
        for (int i = _y + 1; i < FieldAssistant.main.field.height; i++) {
            if (FieldAssistant.main.field.slots[_x, i]) return false;
        }
        return true;
    }

}
