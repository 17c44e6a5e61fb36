/*
 * Schedules and hands out special chips. GetSpecialChipGenerationPoint turns
 * SessionAssistant.main.specialChipRemaining into a rising list of chip-creation counts.
 * canGenerateSpecialChip compares totalChipCreated with the entry for the next special chip in
 * specialChipGenerationValue, and on a match it consumes one from the shared remaining count.
 * GetRandomSpecialChip then picks a colour that still has quota. The counters marked
 * HideInInspector are read here but assigned outside this class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpecialChipGenerator : MonoBehaviour
{
    /// <summary>
    /// Static reference assigned in Awake.
    /// </summary>
    public static SpecialChipGenerator main;
    public int specialChipCreationMinLimit;
    [HideInInspector] public int totalChipCreated;
    [HideInInspector] public int specialBlueChip;
    [HideInInspector] public int specialGreenChip;
    [HideInInspector] public int specialYellowChip;
    public List<int> specialChipGenerationValue = new List<int>();
    [HideInInspector] public int chipCreationInterval;
    [HideInInspector] public int totalSpecialChip;
    [HideInInspector] public int destroyedBlueChip;
    [HideInInspector] public int destroyedGreenChip;
    [HideInInspector] public int destroyedYellowChip;
    List<string> combinationList = new List<string>();

    void Awake()
    {
        main = this;
        destroyedBlueChip = 0;
        destroyedGreenChip = 0;
        destroyedYellowChip = 0;
    }


    /// <summary>
    /// The index is totalSpecialChip minus specialChipRemaining, the number already granted. For
    /// example, with a total of 3 and 2 remaining it reads entry 1, the second scheduled point.
    /// Decrementing on a match moves later calls to the next entry.
    /// </summary>
    public bool canGenerateSpecialChip(FieldTarget target)
    {
        if (target == FieldTarget.Special) {
            GLog.Log("Special Chip Amount........");
            if (SessionAssistant.main.specialChipRemaining > 0)
            {
                GLog.Log(totalSpecialChip + " Remaining : " + SessionAssistant.main.specialChipRemaining + " Total ... " + totalChipCreated + " value : " + specialChipGenerationValue[totalSpecialChip - SessionAssistant.main.specialChipRemaining]);
                if (totalChipCreated == specialChipGenerationValue[totalSpecialChip - SessionAssistant.main.specialChipRemaining])
                {
                    GLog.Log("Enter Ultimate Special Chip...........");
                    SessionAssistant.main.specialChipRemaining--;
                    return true;
                }
            }
        }
       
        return false;
    }

    /// <summary>
    /// Chooses uniformly among colours with quota left and decrements that colour's counter. It
    /// returns the string "Null" when no colour has any quota.
    /// </summary>
    public string GetRandomSpecialChip()
    {
        
        GLog.Log("Enter Get Random  Special Chip.......");
        combinationList = FindCombination();
        if (combinationList.Count > 0)
        {
            System.Random r = new System.Random();
            int rInt = r.Next(0, combinationList.Count);
            string tag = combinationList[rInt];
            if (tag.Equals("Blue"))
            {
                GLog.Log("Enter Blue  Special Chip.......");
                specialBlueChip--;
            }
            else if (tag.Equals("Green"))
            {
                GLog.Log("Enter Green  Special Chip.......");
                specialGreenChip--;
            }
            else if (tag.Equals("Yellow"))
            {
                GLog.Log("Enter Yellow  Special Chip.......");
                specialYellowChip--;
            }

            return tag;
        }
        return "Null";

    }


    public List<int> GetSpecialChipGenerationPoint()
    {
        GLog.Log("Enter Special Chip Generation Point.......");
        List<int> pointList = new List<int>();
        // The first point is the minimum limit plus a random offset in 0..chipCreationInterval-1,
        // because integer Range excludes its maximum.
        int pointInterval = specialChipCreationMinLimit + UnityEngine.Random.Range(0, chipCreationInterval);
        int remainingSpecialChip = SessionAssistant.main.specialChipRemaining;
        for (int i = SessionAssistant.main.specialChipRemaining; i > 0; i--)
        {
            // remainingSpecialChip - i counts 0, 1, 2…, so point k is base + k × (interval +
            // 0..4). For example, base 10, interval 6 and three chips give 10, then 16–20, then
            // 22–30.
            int point = pointInterval + ((remainingSpecialChip - i) * (chipCreationInterval + UnityEngine.Random.Range(0, 5)));
            if (pointList.Count > 0)
            {
                // Re-rolls until the point exceeds the previous one, keeping the list strictly
                // increasing.
                while (pointList[(pointList.Count - 1)] >= point)
                {
                    point = pointInterval + ((remainingSpecialChip - i) * (chipCreationInterval + UnityEngine.Random.Range(0, 5)));
                }
            }
            pointList.Add(point);
        }
        return pointList;
    }
    /// <summary>
    /// Lists colours with a positive quota, always in the order Blue, Green, Yellow.
    /// </summary>
    List<String> FindCombination()
    {
        List<string> combinationList = new List<string>();
     
        if (specialBlueChip > 0)
        {
            combinationList.Add("Blue");
        }
        if (specialGreenChip > 0)
        {
            combinationList.Add("Green");
        }
        if (specialYellowChip > 0)
        {
            combinationList.Add("Yellow");
        }
        return combinationList;
    }

   
}
