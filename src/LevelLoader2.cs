/*
 * Chooses which level to play and fills the scene from the bundled XML level file. The current
 * level number is kept in PlayerPrefs, and an achievements string with one digit per level tells
 * which levels are still open. LoadLevel either replays the saved level once the game is
 * completed, or walks forward from it to the first open level. LevelLoad then scans the XML for
 * that index, passes the word, letters, applause index and four pictures to the scene objects, and
 * the bonus countdown starts. SetNextLevel advances and saves the number, wrapping from 150 back
 * to 1.
 */
using System.IO;
using System.Xml;
using UnityEngine;

public class LevelLoader2 : MonoBehaviour
{
    public string file_Name;
    public string levelNumOption_Name;
    public string completedOption_Name;
    public string showWinnerScreenOption_Name;
    public string bonusOnOption_Name;
    int levelNum;
    string letr;
    string word;
    string[] pics;
    int applauseIndex;
    string achievementsStr;
    XmlTextReader _reader;
    
    void Start()
    {
        pics = new string[4];

        // Without a saved key, levelNum stays 0.
        if (PlayerPrefs.HasKey(levelNumOption_Name))
        {
            levelNum = PlayerPrefs.GetInt(levelNumOption_Name);
        }

        LoadAchievements();
        LoadLevel();
    }

    void LoadAchievements()
    {
        achievementsStr = GameObject.Find("WinnerScreen").GetComponent<Achievements>().GetAchievementsStr();
    }

    public void LoadLevel()
    {
        // A completed game first shows the winner screen once and sets the flag to 2, so later
        // loads skip it. After that the saved level is replayed without checking achievements.
        if (IsGameCompleted())
        {
            if ((PlayerPrefs.HasKey(showWinnerScreenOption_Name)) && (PlayerPrefs.GetInt(showWinnerScreenOption_Name) == 1))
            {
                GameObject.Find("GameOverScreen").GetComponent<GameOver>().ShowGameOverScreen();
                PlayerPrefs.SetInt(showWinnerScreenOption_Name, 2);
                PlayerPrefs.Save();
            }
            else if (LevelLoad(levelNum))
            {
                GameObject.Find("Bonus").GetComponent<Bonus>().StartCountdown();

                // Progress is written only when the key already exists, so this code never creates
                // the key.
                if (PlayerPrefs.HasKey(levelNumOption_Name))
                {
                    PlayerPrefs.SetInt(levelNumOption_Name, levelNum);
                    PlayerPrefs.Save();
                }
            }
        }
        else
        {
            // The achievements are read again on each load, so levels finished since Start are
            // skipped.
            LoadAchievements();
            LoadLevelIterator();
        }
    }

    void LoadLevelIterator()
    {
        // Levels are tried in order from the current number, and after 150 the search wraps to 1.
        if (LevelNotCompleted())
        {
            if (LevelLoad(levelNum))
            {
                GameObject.Find("Bonus").GetComponent<Bonus>().StartCountdown();

                if (PlayerPrefs.HasKey(levelNumOption_Name))
                {
                    PlayerPrefs.SetInt(levelNumOption_Name, levelNum);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GameObject.Find("GameOverScreen").GetComponent<GameOver>().ShowGameOverScreen();
            }
        }
        else
        {
            levelNum++;

            if (levelNum == 151)
            {
                levelNum = 1;
            }

            LoadLevelIterator();
        }
    }

    bool LevelNotCompleted()
    {
        bool result = false;
        // Each level's state is one character of achievementsStr at index levelNum - 1; for
        // example, level 3 reads the third character. A 0 plays the level with the bonus option
        // set to 1, a 6 plays it with the option set to 0, and any other digit skips the level.
        int achievement = int.Parse("" + achievementsStr[levelNum - 1]);

        if (achievement == 0)
        {
            if (PlayerPrefs.HasKey(bonusOnOption_Name))
            {
                PlayerPrefs.SetInt(bonusOnOption_Name, 1);
                PlayerPrefs.Save();
            }

            result = true;
        }
        else if (achievement == 6)
        {
            if (PlayerPrefs.HasKey(bonusOnOption_Name))
            {
                PlayerPrefs.SetInt(bonusOnOption_Name, 0);
                PlayerPrefs.Save();
            }

            result = true;
        }

        return result;
    }

    bool IsGameCompleted()
    {
        bool result = false;
        int isGameCompleted = -1;

        if (PlayerPrefs.HasKey(completedOption_Name))
        {
            isGameCompleted = PlayerPrefs.GetInt(completedOption_Name);
        }

        // Any value other than 1, including a missing key, counts as not completed.
        if (isGameCompleted == 0)
        {
            result = false;
        }
        else if (isGameCompleted == 1)
        {
            result = true;
        }

        return result;
    }

    bool LevelLoad(int _levelNum)
    {
        bool result = false;

        // The file is reopened and read from the start on every call.
        if (OpenXmlFile())
        {
            while (_reader.Read())
            {
                if (_reader.IsStartElement("Level"))
                {
                    // levelNum is overwritten with every index scanned, so when no element matches
                    // it ends up holding the last index read.
                    levelNum = int.Parse(_reader.GetAttribute("index"));

                    if (levelNum == _levelNum)
                    {
                        GameObject.Find("DrawWindowLevel").GetComponent<DrawNumber>().DrawValue(levelNum);

                        word = _reader.GetAttribute("word");
                        GameObject.Find("WordPanel").GetComponent<Word>().SetWord(word);

                        letr = _reader.GetAttribute("letr");
                        GameObject.Find("KeysPanel").GetComponent<Keyboard>().SetKeys(letr);

                        // The element must provide "sound" as an integer, and int.Parse throws on
                        // a missing or non-numeric value; the pictures come from pic1 to pic4.
                        applauseIndex = int.Parse(_reader.GetAttribute("sound"));
                        GameObject.Find("WinnerScreen").GetComponent<WinnerScreen>().SetApplause(applauseIndex);

                        for (int i = 0; i < pics.Length; i++)
                        {
                            pics[i] = _reader.GetAttribute("pic" + (i + 1));
                            GameObject.Find("PicsPanel").GetComponent<Pics>().SetPicture(i, pics[i]);
                        }

                        result = true;
                        // Frees assets that are no longer referenced once the scene objects have
                        // been given the new level.
                        Resources.UnloadUnusedAssets();

                        _reader.Close();
                        return result;
                    }
                }
            }

            _reader.Close();
        }
        else
        {
            Debug.Log("Error IO, xml file not open");
        }

        return result;
    }

    bool OpenXmlFile()
    {
        bool result = false;

        if (!file_Name.Equals(string.Empty))
        {
            // The name is a path under a Resources folder, given without the file extension.
            TextAsset binAsset = Resources.Load(file_Name) as TextAsset;

            if (binAsset)
            {
                _reader = new XmlTextReader(new StringReader(binAsset.text));
                // With no resolver, external DTDs or entities referenced by the XML are not
                // fetched.
                _reader.XmlResolver = null;

                result = true;
            }
            else
            {
                Debug.Log(file_Name + " is not correct name for xml file");
            }
        }
        else
        {
            Debug.Log("File not exist");
        }

        return result;
    }

    public int GetLevelNum()
    {
        return levelNum;
    }

    public void SetNextLevel()
    {
        levelNum++;

        // Example: finishing level 150 sets the number back to 1.
        if (levelNum == 151)
        {
            levelNum = 1;
        }


        if (PlayerPrefs.HasKey(levelNumOption_Name))
        {
            PlayerPrefs.SetInt(levelNumOption_Name, levelNum);
            PlayerPrefs.Save();
        }
    }
}
