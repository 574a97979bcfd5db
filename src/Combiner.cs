/*
 * Collects letters that enter its trigger and tries to spell the longest known word from the
 * stored letters plus the newcomer. Matching builds a letter-count table, scans the word lists by
 * length and takes the last match. It then removes the used letters from storage and spawns a
 * scored word object at the output. Letters that make no word are stored until the store is full,
 * at which point it empties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lean;

public class Combiner : GridObjectBase
{
    //inspector    
    [SerializeField] GameObject goWord;
    [SerializeField] GameObject goLetter;
    [SerializeField] Transform tInput;
    [SerializeField] Transform tOutput;
    [SerializeField] GameObject goOutput;
    /// <summary>
    /// Holds boxed chars in arrival order; each Remove call takes out only the first equal char.
    /// </summary>
    ArrayList storedLetters = new ArrayList();
    int maxStorage = 25;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != 9) return;
        if (debugThis) Debug.Log("OnTriggerEnter", other.gameObject);
        Letter letter = other.GetComponent<Letter>();

        if (!letter)
        {
            return;
        }
        string word = string.Empty;

        if (storedLetters.Count > 2) //at least 3 to search for
        {
            Dictionary<char, int> localDict = CreateLetterDict(letter.letterValue, storedLetters);
            ArrayList matches = FindMatches(localDict);
            if (matches.Count > 0)
            { //find largest word

                // Matches are added shortest length first, so the last one is among the longest.
                // Example: stored C, A, X with incoming T gives counts C1 A1 X1 T1. If the list
                // holds "at" and "cat", then "cat" is last, C and A leave storage, T is skipped as
                // the incoming letter and X stays.
                word = ((WordContainer)matches[matches.Count - 1]).word;
                Debug.Log(string.Format("built word   {0}", word));
                bool haveSkipped = false;
                foreach (char currLetter in word.ToCharArray())
                { //trim used stored letters
                    if (!haveSkipped && currLetter == letter.letterValue)
                    {
                        haveSkipped = true;
                    }
                    else
                    {
                        storedLetters.Remove(currLetter);
                    }
                }
                // A word made of stored letters alone leaves the incoming letter to be stored.
                if (!haveSkipped)
                {
                    storedLetters.Add(letter.letterValue);
                }
            }
        }

        if (word.Length == 0)
        {
            //add letter to stored
            if (storedLetters.Count < maxStorage)
            {
                storedLetters.Add(letter.letterValue);

                string s = string.Empty;
                foreach (char o in storedLetters)
                {
                    s += o.ToString() + ",";
                }
                Debug.Log(string.Format("stored letters   [{0}]", s));
            }
            else
            {
                // At the limit the whole store empties and the incoming letter is dropped rather
                // than stored.
                storedLetters.Clear();
            }
        }

        // The letter is pulled to the input point over a quarter second and returned to the pool
        // after one second, whether or not it made a word.
        TweenThis.TweenPositionWorld(other.gameObject, tInput.position, 0.25f, 0f, Eases.flat, null, CancelTweenIfTweeningTypes.cancelIfTweening);
        LeanPool.Despawn(other.gameObject, 1f);

        //check match
        if (word.Length > 1)
        {
            Word newWord = LeanPool.Spawn(goWord, tOutput.position, Quaternion.identity, GetGame.GetDynamicParent).GetComponent<Word>();
            newWord.key = word;
            // The score is the word's list value plus ten per letter, so a three-letter word earns
            // its value plus 30.
            newWord.value = WordCollectionManager.Instance.WordValue(word) + (10 * word.Length);
            newWord.SyncWordToLabels();

            GetSfx.PlaySound(Sounds.increase, false, 1);


            //make scale and colour yellow back and forth
            TweenThis.WiggleScaleGrow(goOutput, 1.25f, 0.25f, 0f, null, null);
        }
    }

    /// <summary>
    /// Copies the stored letters before adding the incoming one, so storage itself is untouched;
    /// stored A, A, B with incoming A gives A3 B1.
    /// </summary>
    Dictionary<char, int> CreateLetterDict(char letter, ArrayList letters)
    {
        Dictionary<char, int> result = new Dictionary<char, int>();
        ArrayList s = new ArrayList(letters);
        s.Add(letter);

        foreach (char l in s)
        {
            if (!result.ContainsKey(l))
            {
                result[l] = 1;
            }
            else
            {
                result[l] += 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Words shorter than 2 letters are never tried, and lengths missing from the table are
    /// skipped. Each word that WordCollectionManager.Contains accepts against the counts is kept,
    /// in ascending length order.
    /// </summary>
    ArrayList FindMatches(Dictionary<char, int> localDict)
    {
        ArrayList result = new ArrayList();

        Dictionary<int, ArrayList> wordsByLength = WordCollectionManager.Instance.wordsByLength;
        // Word lengths run up to the stored count plus the incoming letter.
        for (int i = 2; i <= storedLetters.Count + 1; ++i)
        {
            // skip if not possible
            if (!wordsByLength.ContainsKey(i)) continue;

            // else check them all
            foreach (WordContainer wc in wordsByLength[i])
            {
                if (WordCollectionManager.Contains(localDict, wc.letters))
                {
                    Debug.Log(string.Format("matched {0}", wc.word));

                    result.Add(wc);
                }
            }
        }
        return result;
    }

    void OnExtraLetter(char targetLetter, int targetValue)
    {
        if (debugThis) Debug.Log(string.Format("OnExtraLetter ( targetLetter: {0} )", targetLetter), gameObject);

        // Spawns a letter at the output and turns off collision between it and this combiner's
        // collider so the two do not interact.
        Letter newLetter = LeanPool.Spawn(goLetter, tOutput.position, Quaternion.identity, GetGame.GetDynamicParent).GetComponent<Letter>();
        Physics.IgnoreCollision(newLetter.GetComponent<Collider>(), GetComponent<Collider>());
        newLetter.SetValue(targetLetter);
        newLetter.key = targetLetter.ToString();
        newLetter.value = targetValue;
    }
}
