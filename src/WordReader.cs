/*
 * Loads a word list and a letter-cost table from two text assets, then serves random words, random
 * letters and word scores. Start passes the split word list to ProcessInput, which groups words by
 * length with per-word letter counts and tallies letters across the list. It then parses the cost
 * lines into letterCost. The random accessors depend on ProcessInput having run. Contains compares
 * two letter-count maps like those kept in WordContainer.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Pairs a word with a map from each letter in it to the number of times it occurs, as built by
/// ProcessInput.
/// </summary>
public class WordContainer
{
    public string word;
    public Dictionary<char, int> letters;

    public WordContainer(string someWord, Dictionary<char, int> someLetters)
    {
        this.word = someWord;
        this.letters = someLetters;
    }
}

public class WordCollectionManager : MonoBehaviour
{

    private static WordCollectionManager instance;
    private WordCollectionManager()
    {

    }

    /// <summary>
    /// Keeps the first registered instance. A later one, found while more than one manager exists,
    /// destroys its own component instead of replacing the instance.
    /// </summary>
    void Awake()
    {
        lock (singletonLock)
        {
            WordCollectionManager[] obj = GameObject.FindObjectsOfType<WordCollectionManager>();
            if (obj != null && obj.Length > 1 && instance != null && instance != this)
            {
                Debug.LogWarning("Destroying duplicate instance game object.", this.gameObject);
                Destroy(this);
            }
            else
            {
                instance = this;
            }
        }
    }

    void Start()
    {
        // Splits on the newline character only, and each resulting line is one candidate word.
        ProcessInput(wordsSorce.text.Split("\n"[0]));
        var costs = letterCostSorce.text.Split('\n');
        foreach(var line in costs)
        {
            if(line.Length>0)
            {
                char charToLook = line[0];
                // A cost line is read as a letter in its first character, then a comma and an
                // integer, so "b,3" maps 'b' to 3. A line without a comma or with a non-numeric
                // cost throws, and Add throws on a repeated letter.
                var costString = line.Split(',');
                int cost = int.Parse(costString[1]);
                letterCost.Add(charToLook, cost);
                if((debugThis))
                    Debug.Log(string.Format("parsed letter [{0}] - cost {1}", charToLook, cost));
            }
        }
    }
    
    public static WordCollectionManager Instance
    {
        get { return instance; }
    }

    [SerializeField]
    bool debugThis;[SerializeField]
    TextAsset wordsSorce;
    [SerializeField]
    TextAsset letterCostSorce;
    string[] dict = new string[]{};
    List<char> letterArray;

    /// <summary>
    /// Keyed by each word's full character count, and each list holds WordContainer objects.
    /// </summary>
    public Dictionary<int, System.Collections.ArrayList> wordsByLength = new Dictionary<int, System.Collections.ArrayList>();
    char[] realLetterArray = new char[]{};
    /// <summary>
    /// Running count of each letter over the whole list; its keys become the letter pool.
    /// </summary>
    Dictionary<char, int> letterCount = new Dictionary<char, int>();
    public Dictionary<char, int> letterCost = new Dictionary<char, int>();

    static System.Object singletonLock = new System.Object();

    UnityEngine.Random randomizer = new UnityEngine.Random();

    public string GetRandomWord
    {
        get
        {
            // With int arguments the upper bound is excluded, so every index of dict can be
            // returned.
            int randomIndex =  UnityEngine.Random.Range(0, dict.Length);
            return dict[randomIndex];
        }
    }

    public char[] GetAllLetters
    {
        get
        {
            return realLetterArray;
        }
    }

    public char GetRandomLetter()
    {
        // Each distinct letter is equally likely, whatever its frequency in the word list.
        char output = letterArray[UnityEngine.Random.Range(0, letterArray.Count)];
        if(debugThis)
        Debug.Log(string.Format(" generated   {0}",output));
        return output;
    }


    private void ProcessInput(string[] allWords)
    {
        foreach(string word in allWords)
        {
            // Drops empty and single-character lines, the same rule dict applies below.
            if(word.Length < 2)
            {
                continue;
            }
            // This count is local to the current word and shadows the field; non-letter characters
            // are not counted.
            Dictionary<char, int> letterCount = new Dictionary<char, int>();
            foreach(char c in word.ToCharArray())
            {
                if(!Char.IsLetter(c))
                    continue;
                if(!letterCount.ContainsKey(c))
                {
                    letterCount[c] = 1;
                }
                else
                {
                    letterCount[c]++;
                }
            }
            // The length counts every character, including the non-letters skipped above.
            int length = word.Length;
            System.Collections.ArrayList has;
            if(wordsByLength.ContainsKey(length))
            {
                has = wordsByLength[length];
            }
            else
            {
                has = new System.Collections.ArrayList();
                wordsByLength[length] = has;
            }
            has.Add(new WordContainer(word, letterCount));
            
            foreach(char c in word)
            {
                if(!Char.IsLetter(c))
                    continue;
                if(!this.letterCount.ContainsKey(c))
                {
                    if((debugThis))
                        Debug.Log(string.Format("added letter  [{0}] ", c));
                    this.letterCount[c] = 1;
                }
                else
                {
                    this.letterCount[c]++;
                }
            }
        }
            // The loop's local count is out of scope here, so letterCount refers to the field: the
            // pool holds each letter seen in any word exactly once.
            letterArray = new List<char>(letterCount.Keys);
            realLetterArray = letterArray.ToArray();
            dict = Array.FindAll(allWords, item => item.Length >= 2);
    }

    /// <summary>
    /// Sums the cost of each character occurrence, and a letter with no cost adds zero: with a=1
    /// and b=3, "abba" scores 1+3+3+1 = 8.
    /// </summary>
    public int WordValue(string word)
    {
        int value = 0;
        foreach(char c in word)
        {
            if(letterCost.ContainsKey(c))
                value += letterCost[c];
        }
        return value;
    }

    /// <summary>
    /// Returns true when theOtherOne needs no letter more often than one has it: {a:2,b:1} contains
    /// {a:1,b:1} but not {a:3}. An empty theOtherOne always passes.
    /// </summary>
    public static bool Contains(Dictionary<char, int> one, Dictionary<char, int> theOtherOne)
    {
        foreach(char c in theOtherOne.Keys)
        {
            if(!one.ContainsKey(c))
                return false;
            if(one[c] < theOtherOne[c])
                return false;
        }
            Debug.Log(string.Format("Contains TRUE"));
        return true;
    }
}
