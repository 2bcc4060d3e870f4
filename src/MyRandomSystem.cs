/*
 * Supplies game randomness with memory. MyRandomSystem keeps static lists keyed by level or by a
 * caller-chosen name, so that draws can avoid or limit repeats, step through a range in order, or
 * force a required number after a streak of misses. It also picks a spawn frequency that respects
 * the per-level caps and delays in its inspector list of clsRandomSettings. Its state is static
 * and lasts between calls until RandomRest or the DeleteRandomEntry methods clear it, while
 * getFrequent also needs Instance, which Start sets. The other behaviours react to Unity physics
 * events: PlayerHitblast starts a coroutine on a Player trigger, PreScreenAnimation walks forward
 * and homes on a target after a Win trigger, and PreviosSpawnItems keeps or clears a static list
 * at scene start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MyRandomSystem : MonoBehaviour
{
    /// <summary>
    /// Set in Start. getFrequent reads RandomSettings through it, so calling getFrequent before any
    /// instance has run Start throws a NullReferenceException.
    /// </summary>
    public static MyRandomSystem Instance;
    /// <summary>
    /// Filled in the inspector. getFrequent uses List.Find, so only the first row with a given
    /// frequency and level counts.
    /// </summary>
    public List<clsRandomSettings> RandomSettings = new List<clsRandomSettings>();
    /// <summary>
    /// Shared by every caller of GetRandomNumber(int, int), so one caller's result limits what
    /// another caller gets next. RandomRest does not reset it.
    /// </summary>
    public static int lastVal = 0;
    /// <summary>
    /// The float counterpart of lastVal, shared the same way and also kept by RandomRest.
    /// </summary>
    public static float lastFlot = 0;
    /// <summary>
    /// Counts passes through getFrequent's loop. Every return sets it back to 0, so each call
    /// starts with a fresh budget of passes.
    /// </summary>
    public static int LoopCount=0;

    void Start()
    {

        Instance = this;
    }
    /// <summary>
    /// Holds one record per frequency, with its spawn count and earliest next time. Choosing a
    /// frequency removes its records for other levels, so moving to another level restarts that
    /// frequency's count and delay.
    /// </summary>
    public static List<strSettings> HoldSettings = new List<strSettings>();
    /// <summary>
    /// Slots for the int overloads and for SequenceNext, keyed by name only. The same name used in
    /// both places reads and writes the same slot.
    /// </summary>
    public static List<strHoldRandomSettings> HoldRendomSettings = new List<strHoldRandomSettings>();
    /// <summary>
    /// Slots for the float overloads. This list is separate from HoldRendomSettings, so an int slot
    /// and a float slot with the same name do not interact.
    /// </summary>
    public static List<strHoldRandomSettings> HoldRendomSettingsFloat = new List<strHoldRandomSettings>();

    public static List<clsFloatVAlues> FlotValues = new List<clsFloatVAlues>();
    public static List<clsRequiredNo> RequiredNoList = new List<clsRequiredNo>();

    /// <summary>
    /// Tracks one frequency on one level. nextSpawnTime is compared with Time.time in seconds, and
    /// numberOfTimeSpawn is compared with the row's MaxCanSpawn.
    /// </summary>
    public class strSettings
    {
        public enumSpawnFrequent F;
        public float nextSpawnTime=0;
        public int numberOfTimeSpawn = 0;
        public int LevelNo = 0;
    }
    /// <summary>
    /// A per-name slot. lastValue serves the int methods and Fvalue the float ones, while Count is
    /// the length of the current run of one value, used by the ContinuesNoTime overloads.
    /// </summary>
    public class strHoldRandomSettings
    {
        public string varibale = string.Empty;
        public int lastValue = 0;
        public int Count = 0;
        public float Fvalue = 0;
    }
    public class clsFloatVAlues
    {
        public string varibaleName = string.Empty;
        public float val = 0;
    }
    /// <summary>
    /// Tracks a streak for one Number under one name. SpawnCount is how many calls in a row drew
    /// something other than Number first.
    /// </summary>
    public class clsRequiredNo
    {
        public string variableName = String.Empty;
        public int Number = 0;
        public int SpawnCount = 0;
    }

    /// <summary>
    /// Picks a frequency for the level, redrawing while that frequency is capped or still in its
    /// delay. After 100 redraws it gives up and returns the last pick unchecked. Every return
    /// resets LoopCount.
    /// </summary>
    public static  enumSpawnFrequent getFrequent(int levlNo)
    {
        // The int Range excludes its upper bound, so ra runs from 0 to 99 before getFrequentRow
        // maps it to a frequency.
        int ra = UnityEngine.Random.Range(0, 100);


        bool isFound = false;

        while (!isFound)
        {
            LoopCount++;
            enumSpawnFrequent s = getFrequentRow(ra);
            if (LoopCount > 100)
            {
                LoopCount = 0;

                isFound = true;
                UnityEngine.Debug.Log("Loop Count Hit");
                return s;
            }
            else
            {
                // A frequency with no row for this level is neither capped nor delayed.
                clsRandomSettings x = Instance.RandomSettings.Find(m => m.requency == s && m.LevelNo == levlNo);

                if (x != null)
                {

                    if (HoldSettings.Exists(m => m.F == s && m.LevelNo == levlNo))
                    {

                        strSettings sx = HoldSettings.Find(m => m.F == s && m.LevelNo == levlNo);
                        // MaxCanSpawn of -1 means no cap. With MaxCanSpawn 3 and numberOfTimeSpawn
                        // already 3, the frequency is refused and a new number is drawn.
                        if (x.MaxCanSpawn != -1 && x.MaxCanSpawn <= sx.numberOfTimeSpawn)
                        {

                            ra = UnityEngine.Random.Range(0, 100);

                            continue;
                        }
                        else
                        {
                            // Example: with nextDelay 4 and a pick at Time.time 10, nextSpawnTime
                            // becomes 14, and this frequency is refused until Time.time reaches
                            // 14.
                            if (sx.nextSpawnTime > Time.time)
                            {

                                ra = UnityEngine.Random.Range(0, 100);
                                continue;
                            }
                            else
                            {

                                // Only records of this frequency from other levels are removed; sx
                                // matches this level and stays.
                                HoldSettings.RemoveAll(m => m.F == s && m.LevelNo != levlNo);

                                sx.nextSpawnTime = Time.time + x.nextDelay;
                                sx.numberOfTimeSpawn++;
                                sx.LevelNo = levlNo;
                                isFound = true;
                                LoopCount = 0;
                                return s;
                            }

                        }
                    }
                    else
                    {

                        HoldSettings.RemoveAll(m => m.F == s && m.LevelNo != levlNo);

                        // A first pick on this level starts the record at one spawn, with the
                        // delay counted from now.
                        strSettings sx = new strSettings();
                        sx.F = s;
                        sx.nextSpawnTime = Time.time + x.nextDelay;
                        sx.numberOfTimeSpawn++;
                        sx.LevelNo = levlNo;
                        HoldSettings.Add(sx);

                        isFound = true;
                        LoopCount = 0;
                        return s;

                    }
                }
                else
                {
                    // A frequency with no settings row for this level is returned at once.
                    isFound = true;
                    LoopCount = 0;
                    return s;

                }
            }
        }

        return enumSpawnFrequent.VeryOften;
    }

    /// <summary>
    /// Maps 0 to 4 to veryRare, 6 to 14 to Rare, 16 to 29 to Normal, 31 to 59 to Often and 61 up to
    /// VeryOften. The values 5, 15, 30 and 60 match no test and fall to the last return. Over
    /// getFrequent's 0 to 99 that gives 5, 9, 14, 29 and 43 chances in 100, so 20 gives Normal and
    /// 30 gives VeryOften.
    /// </summary>
    public static enumSpawnFrequent getFrequentRow(int val)
    {
        if (val < 5) { return enumSpawnFrequent.veryRare; }
        if (val > 5 && val < 15) { return enumSpawnFrequent.Rare; }
        if (val > 15 && val < 30) { return enumSpawnFrequent.Normal; }
        if (val > 30 && val < 60) { return enumSpawnFrequent.Often; }
        if (val > 60) { return enumSpawnFrequent.VeryOften; }
        return enumSpawnFrequent.VeryOften;
    }

    /// <summary>
    /// Clears every tracking list and the loop counter. lastVal, lastFlot and the inspector rows
    /// are left as they are.
    /// </summary>
    public static void RandomRest()
    {

        HoldSettings.Clear();
        HoldRendomSettings.Clear();
        HoldRendomSettingsFloat.Clear();
        FlotValues.Clear();
        RequiredNoList.Clear();
        LoopCount = 0;
    }

    /// <summary>
    /// Clears every int slot, which also restarts every SequenceNext counter.
    /// </summary>
    public static void DeleteRandomEntryINT()
    {

        HoldRendomSettings.Clear();

    }
    /// <summary>
    /// Removes every int slot under this name, so the next call for it starts a fresh slot.
    /// </summary>
    public static void DeleteRandomEntryINT(string variableName)
    {

        HoldRendomSettings.RemoveAll(m=>m.varibale==variableName);
    }

    public static void DeleteRandomEntryFloat(string variableName)
    {

        HoldRendomSettingsFloat.RemoveAll(m => m.varibale == variableName);

    }
    public static void DeleteRandomEntryFloat()
    {

        HoldRendomSettingsFloat.Clear();

    }

    /// <summary>
    /// Avoids returning the previous global result. Example: with f 0, t 3 and lastVal 1, a draw of
    /// 1 is retried and a draw of 2 is returned and stored.
    /// </summary>
    public static int GetRandomNumber(int f, int t)
    {
        // Equal bounds return at once and leave lastVal unchanged.
        if (t == f) { return t; }
        bool findDifferentnNo = false;
        int counter = 0;
        while(!findDifferentnNo)
        {
            // t itself is never drawn. With f 3 and t 4 every draw is 3, so if lastVal is 3 the
            // loop runs to its limit and still returns 3.
            int ranNo = UnityEngine.Random.Range(f, t);
            counter++;

            // The eleventh draw is returned and stored even if it repeats lastVal.
            if (counter > 10)
            {
                findDifferentnNo = true;
                lastVal = ranNo;
                return ranNo;
            }
            else
            {


                if (ranNo == lastVal)
                {
                    continue;
                    
                }
                else
                {
                    findDifferentnNo = true;
               
                    lastVal = ranNo;
                    return ranNo;

                }
            }




        }
        return 0;
    }
    /// <summary>
    /// Unity's float Range can return either bound. An exact match with lastFlot is unlikely, so
    /// the first draw is nearly always returned.
    /// </summary>
    public static float GetRandomNumber(float f, float t)
    {
        if (t == f) { return t; }
        bool findDifferentnNo = false;
        int counter = 0;
        while (!findDifferentnNo)
        {
            float ranNo = UnityEngine.Random.Range(f, t);
            counter++;

            if (counter > 10)
            {
                findDifferentnNo = true;
                lastFlot = ranNo;
                return ranNo;
            }
            else
            {


                if (ranNo == lastFlot)
                {
                    continue;
                }
                else
                {
                    findDifferentnNo = true;

                    lastFlot = ranNo;
                    return ranNo;

                }
            }




        }
        return 0;
    }
    /// <summary>
    /// Steps a per-name counter from f up to t minus 1, then wraps. Example: with f 2 and t 5,
    /// calls give 2, 3, 4, 2, 3 and so on; the first call for a name returns f.
    /// </summary>
    public static int SequenceNext(int f,int t,string variabl)
    {
        if (f == t) { return f; }

        if (!HoldRendomSettings.Exists(m=>m.varibale==variabl))
        {
            strHoldRandomSettings s = new strHoldRandomSettings();
            s.varibale = variabl;
            s.lastValue = f;
            HoldRendomSettings.Add(s);
            return f;
        }
        else
        {
            strHoldRandomSettings s = HoldRendomSettings.Find(m => m.varibale == variabl);
            int next = s.lastValue;
            next++;
            // When f is greater than t, next is already at least t, so every call returns f.
            if(next>=t)
            {
                s.lastValue = f;
                return f;
            }
            else
            {
                s.lastValue = next;
                return next;
            }
        }
    }


    /// <summary>
    /// Avoids repeating the last value stored under this name. It retries up to 15 times, and the
    /// sixteenth draw is returned regardless.
    /// </summary>
    public static int GetRandomNumber(int f, int t,string varibale)
    {
        if (f == t) { return t; }
        // This draw is returned only when the name has no slot yet; otherwise the loop makes new
        // draws.
        int ranNo = UnityEngine.Random.Range(f, t);

        if (!HoldRendomSettings.Exists(m => m.varibale == varibale))
        {
            strHoldRandomSettings s = new strHoldRandomSettings();
            s.varibale = varibale;
            s.lastValue = ranNo;
            HoldRendomSettings.Add(s);
            return ranNo;
        }

        strHoldRandomSettings s2 = HoldRendomSettings.Find(m => m.varibale == varibale);
        
        bool findDifferentnNo = false;
        int counter = 0;
        while (!findDifferentnNo)
        {
            ranNo = UnityEngine.Random.Range(f, t);
            counter++;

            if (counter > 15)
            {
                
                s2.lastValue = ranNo;
                findDifferentnNo = true;
                return ranNo;
            }
            else
            {


                if (ranNo == s2.lastValue)
                {
                    ranNo = UnityEngine.Random.Range(f, t);
                    continue;
                }
                else
                {
                    findDifferentnNo = true;
                
                    s2.lastValue = ranNo;
                    return ranNo;

                }
            }




        }
        return f;
    }

    /// <summary>
    /// Float form of the named no-repeat draw, using HoldRendomSettingsFloat and Fvalue.
    /// </summary>
    public static float GetRandomNumber(float f, float t, string varibale)
    {
        if (f == t) { return t; }
        float ranNo = UnityEngine.Random.Range(f, t);

        if (!HoldRendomSettingsFloat.Exists(m => m.varibale == varibale))
        {
            strHoldRandomSettings s = new strHoldRandomSettings();
            s.varibale = varibale;
            s.Fvalue = ranNo;
            HoldRendomSettingsFloat.Add(s);
            return ranNo;
        }

        strHoldRandomSettings s2 = HoldRendomSettingsFloat.Find(m => m.varibale == varibale);
     
        bool findDifferentnNo = false;
        int counter = 0;
        while (!findDifferentnNo)
        {
            ranNo = UnityEngine.Random.Range(f, t);
            counter++;

            if (counter > 15)
            {
            
                s2.Fvalue = ranNo;
                findDifferentnNo = true;
                return ranNo;
                
            }
            else
            {


                if (ranNo == s2.Fvalue)
                {
                    ranNo = UnityEngine.Random.Range(f, t);
               
                    continue;
                    
                }
                else
                {
          
                  findDifferentnNo = true;
                
                    s2.Fvalue = ranNo;
                    return ranNo;

                }
            }




        }
        return f;
    }


    /// <summary>
    /// Allows the same value to repeat while the slot's Count is at most ContinuesNoTime. Count
    /// rises on every repeat and starts again at 1 when the value changes.
    /// </summary>
    public static int GetRandomNumber(int f, int t,int ContinuesNoTime, string varibale)
    {
        if (f == t) { return t; }

        int ranNo = UnityEngine.Random.Range(f, t);

        if (!HoldRendomSettings.Exists(m => m.varibale == varibale))
        {
            strHoldRandomSettings s = new strHoldRandomSettings();
            s.varibale = varibale;
            s.lastValue = ranNo;
            // The first value of a run starts Count at 1.
            s.Count++;
            HoldRendomSettings.Add(s);
            return ranNo;
        }

        strHoldRandomSettings s2 = HoldRendomSettings.Find(m => m.varibale == varibale);
        
        bool findDifferentnNo = false;
        int counter = 0;
        while (!findDifferentnNo)
        {
            ranNo = UnityEngine.Random.Range(f, t);
            counter++;

            // The forced eleventh draw updates lastValue but leaves Count unchanged.
            if (counter > 10)
            {
                s2.lastValue = ranNo;
                findDifferentnNo = true;
                return ranNo;
            }
            else
            {


                if (ranNo == s2.lastValue)
                {

                    // Example: with ContinuesNoTime 2, a value can come up three times in a row
                    // (Count 1, 2, then 3) before repeats are refused. With 0, no repeat is
                    // allowed until the loop hits its limit.
                    if(s2.Count<=ContinuesNoTime)
                    {
                        findDifferentnNo = true;
                        s2.Count++;
                        // Resets only slots under this name that hold another value. s2 holds
                        // ranNo at this point and keeps its count.
                        HoldRendomSettings.Where(m=>m.lastValue!=ranNo && m.varibale==varibale).ToList().ForEach(m => m.Count = 0);
                        return ranNo;
                    }
                   
                    ranNo = UnityEngine.Random.Range(f, t);
               
                    continue;
                    
                }
                else
                {
           
                    findDifferentnNo = true;
                
                    s2.lastValue = ranNo;
                    // A new value starts a new run of length 1.
                    s2.Count = 1;
                    HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m=>m.Count=0);
                    return ranNo;

                }
            }




        }
        return f;
    }
    /// <summary>
    /// numbder of items spaw when Required No
    /// </summary>
    public static int GetRandomNumber(int f, int t, int ContinuesNoTime, string varibale, int RequiredNo,int withIn)
    {
        if (f == t) { return t; }

        int ranNo = UnityEngine.Random.Range(f, t);


        //Required Part

        if (RequiredNo == ranNo)
        {

            // Drawing the required number ends its streak.
            RequiredNoList.RemoveAll(m => m.Number == RequiredNo && m.variableName == varibale);
        }
        else
        {
            if(RequiredNoList.Exists(m=>m.Number==RequiredNo && m.variableName==varibale))
            {
                // Example: with withIn 3, misses raise SpawnCount to 1, 2 and 3, and the fourth
                // miss in a row returns RequiredNo. Only this first draw is counted, even if the
                // loop below returns a different number.
                clsRequiredNo r = RequiredNoList.Find(m => m.Number == RequiredNo && m.variableName == varibale);
                if(r.SpawnCount>=withIn) //if we ready numberOfTimes no spawn
                {
                    // This return bypasses the repeat logic: s2's lastValue and Count are not
                    // updated, and no slot is created if the name has none.
                    ranNo = RequiredNo;
                    RequiredNoList.Remove(r);

                    HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                    return ranNo;

                   
                }
                else
                {
                    r.SpawnCount++;
                }

            }
            else
            {
                // The first miss starts a streak at 1.
                clsRequiredNo r = new clsRequiredNo();
                r.Number = RequiredNo;
                r.variableName = varibale;
                r.SpawnCount = 1;
                RequiredNoList.Add(r);

            }
        }



        //Required Part ENd 

        if (!HoldRendomSettings.Exists(m => m.varibale == varibale))
        {
            // The slot is created only after the required check, so the first call still counts
            // toward the streak.
            strHoldRandomSettings s = new strHoldRandomSettings();
            s.varibale = varibale;
            s.lastValue = ranNo;
            s.Count++;
            HoldRendomSettings.Add(s);
            return ranNo;
        }

        strHoldRandomSettings s2 = HoldRendomSettings.Find(m => m.varibale == varibale);
 
        bool findDifferentnNo = false;
        int counter = 0;
        while (!findDifferentnNo)
        {
            // The first pass keeps the draw that the required part counted.
            if (counter > 0) { ranNo = UnityEngine.Random.Range(f, t); }
            counter++;

            if (counter > 10)
            {
                s2.lastValue = ranNo;
                findDifferentnNo = true;
                return ranNo;
           
            }
            else
            {


                if (ranNo == s2.lastValue)
                {

                    // The same run rule as the four-argument int overload applies here.
                    if (s2.Count <= ContinuesNoTime)
                    {
                        findDifferentnNo = true;
                        s2.Count++;
                        HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                        return ranNo;
                    }
            

                    ranNo = UnityEngine.Random.Range(f, t);

                    continue;

                }
                else
                {

                    findDifferentnNo = true;

                    s2.lastValue = ranNo;
                    s2.Count = 1;
                    HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                    return ranNo;

                }
            }




        }
        return f;
    }





    /// <summary>
    /// Float form of the run-limited draw. Exact repeats of a float are rare, so the
    /// ContinuesNoTime branch seldom comes into play.
    /// </summary>
    public static float GetRandomNumber(float f, float t, int ContinuesNoTime, string varibale)
    {
        if (f == t) { return t; }

        float ranNo = UnityEngine.Random.Range(f, t);

        if (!HoldRendomSettingsFloat.Exists(m => m.varibale == varibale))
        {
            strHoldRandomSettings s = new strHoldRandomSettings();
            s.varibale = varibale;
            s.Fvalue = ranNo;
            s.Count++;
            HoldRendomSettingsFloat.Add(s);
            return ranNo;
        }

        strHoldRandomSettings s2 = HoldRendomSettingsFloat.Find(m => m.varibale == varibale);
        
        bool findDifferentnNo = false;
        int counter = 0;
        while (!findDifferentnNo)
        {
            ranNo = UnityEngine.Random.Range(f, t);
            counter++;

            if (counter > 10)
            {
                s2.Fvalue = ranNo;
                findDifferentnNo = true;
                return ranNo;
            }
            else
            {


                if (ranNo == s2.Fvalue)
                {

                    if (s2.Count <= ContinuesNoTime)
                    {
                        findDifferentnNo = true;
                        s2.Count++;
                        // Compares by Fvalue, so only slots under this name holding another exact
                        // float lose their count.
                        HoldRendomSettingsFloat.Where(m => m.Fvalue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                        return ranNo;
                    }

                    ranNo = UnityEngine.Random.Range(f, t);

                    continue;

                }
                else
                {

                    findDifferentnNo = true;

                    s2.Fvalue = ranNo;
                    s2.Count = 1;
                    HoldRendomSettingsFloat.Where(m => m.Fvalue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                    return ranNo;

                }
            }




        }
        return f;
    }





    /// <summary>
    /// Stores a named float, replacing the value if the name already exists.
    /// </summary>
    public static void setFlotValue(float val, string varibaleName)
    {
        clsFloatVAlues fv = FlotValues.Find(m => m.varibaleName == varibaleName);
        if (fv == null)
        {
            fv = new clsFloatVAlues();
            fv.varibaleName = varibaleName;
            fv.val = val;
            FlotValues.Add(fv);

        }
        else
        {
            fv.val = val;

        }
    }
    /// <summary>
    /// A name never set returns 0, so reading it cannot tell an unset name from a stored 0.
    /// </summary>
    public static float getFloatValue(string VariableName)
    {
        clsFloatVAlues fv = FlotValues.Find(m => m.varibaleName == VariableName);
        if (fv!=null)
        {
            return fv.val;
        }
        return 0;
    }
}

/// <summary>
/// Serializable so that rows of MyRandomSystem.RandomSettings can be edited in the Unity inspector.
/// </summary>
[System.Serializable]
public class clsRandomSettings
{
    public enumSpawnFrequent requency;
    /// <summary>
    /// Seconds added to Time.time when this frequency is chosen, before it can be chosen again.
    /// </summary>
    public float nextDelay=0;
    public int LevelNo = 0;
    /// <summary>
    /// -1 lifts the cap; any other value limits picks of this frequency per level.
    /// </summary>
    public int MaxCanSpawn = -1;
    public float Fvalue;
}


public class PlayerHitblast : MonoBehaviour
{
    public ExploationForce EF;
    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged exactly Player set it off.
        if(other.tag=="Player")
        {
            // The coroutine runs on this component, so Unity stops it if this object is disabled
            // or destroyed.
            StartCoroutine( EF.Discurect(0f));
        }
    }
}
public class PositionHelper : MonoBehaviour
{
    public float offsetY = -1f;
}
public class PreScreenAnimation : MonoBehaviour
{
    public Transform targetJump;
    public GameObject WinPartical;
    public float movingSpeed = 5;
    /// <summary>
    /// When false the object walks along its forward axis; when true it moves toward targetJump.
    /// </summary>
    bool isNotMove = false;
    public float SpeedFactor = .2f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        if (!isNotMove)
        {
            transform.position += transform.forward * movingSpeed * Time.deltaTime;
        }
        else
        {
            // MoveTowards never overshoots, so the object stops on targetJump's position.
            transform.position = Vector3.MoveTowards(transform.position, targetJump.transform.position, movingSpeed * Time.deltaTime);

        }
        // Runs every frame, so a change to movingSpeed or SpeedFactor shows in the animation on
        // the next frame.
        UpdateSpeed();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Win")
        {
            isNotMove = true;

            transform.GetComponentInChildren<Animator>().SetBool("IsWin", true);
            // Turning gravity off keeps the Rigidbody from pulling the object down while it moves
            // toward the target.
            GetComponent<Rigidbody>().useGravity = false;
            StartCoroutine(StartHart());
        }
    }

    /// <summary>
    /// Shows the win effect one second after the Win trigger.
    /// </summary>
    IEnumerator StartHart()
    {
        yield return new WaitForSeconds(1f);
        WinPartical.SetActive(true);
    }

    private void OnCollisionEnter(Collision collision)
    {
       
        if (collision.collider.tag == "Feg")
        {
            // Every collider tagged Feg must carry a GlassFull; otherwise GetComponent returns
            // null and this call throws.
            collision.collider.GetComponent<GlassFull>().BlastGlass();
            // Breaking the glass sends the object back to walking forward, with gravity on again.
            isNotMove = false;
            GetComponent<Rigidbody>().useGravity = true;

        }
    }

    public void UpdateSpeed()
    {
        // Ties animation speed to movement: movingSpeed 5 with SpeedFactor 0.2 gives 1 / 0.2 * 5 =
        // 25. A SpeedFactor of 0 gives an infinite speed.
        transform.GetComponentInChildren<Animator>().speed = (1 / SpeedFactor) * movingSpeed;
        
    }
}

public class PreviosSpawnItems : MonoBehaviour
{
    public static PreviosSpawnItems Instance;
    /// <summary>
    /// Static, so the list lasts across scene loads until Start clears it.
    /// </summary>
    public static List<clsPreviosItem> PreviousItems = new List<clsPreviosItem>();
    public static bool isRestarted=false;
    public bool isReload = false;
    private void Start()
    {
        Instance = this;
        // The flag is used once: Start sets it back to false, keeps the list and marks this
        // instance with isReload. Without the flag, the list is cleared.
        if (isRestarted)
        {
            isRestarted = false;
           
            isReload =true;
        }
        else
        {
            PreviousItems.Clear();
        }
    }
}
