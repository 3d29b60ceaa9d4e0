/*
 * Reads game configuration XML from Unity Resources text assets and turns each numbered child
 * element into a model object. GetInstance lazily creates one shared DataManager under a lock and
 * returns it. Each loader builds a fresh list on every call and keeps no state between calls. Both
 * loaders look up each child by a prefix plus 1, 2, 3 and so on, rather than walking the child
 * list, so the children must be named in that unbroken sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
public class DataManager : MonoBehaviour {
    private static DataManager instance = null;
    private static readonly object syncRoot = new object();

    public static DataManager GetInstance()
    {

        // The null check and the creation both run inside one lock, so concurrent first calls
        // cannot each create an instance.
        lock (syncRoot)
        {

            if (instance == null)
            {

                instance = new DataManager();
            }
        }

        return instance;
    }


    public List<TitleModel> LoadTitleModel()
    {
        List<TitleModel> titleList = new List<TitleModel>();
        XmlDocument xmldoc = new XmlDocument();

        // Requires the asset to exist and hold XML, because xml.text is read with no null check.
        TextAsset xml = Resources.Load("GameConfig/TitleConfig") as TextAsset;
        xmldoc.LoadXml(xml.text);
        XmlNode xmlnode = xmldoc.SelectSingleNode("Title");
        // The loop count includes every child node of Title, but each element is fetched by the
        // name item1, item2 and so on. A child with another name, or a gap in the numbering, makes
        // SelectSingleNode return null, and the HasAttribute call then fails on it.
        for (int i = 0; i < xmlnode.ChildNodes.Count; i++)
        {
            TitleModel title = new TitleModel();
            XmlElement xmle = (XmlElement)xmlnode.SelectSingleNode("item"+(i+1));
            if (xmle.HasAttribute("title"))
            {
                title.title = xmle.GetAttribute("title");
            }
            if (xmle.HasAttribute("title_en"))
            {
                title.title_en = xmle.GetAttribute("title_en");
            }
            // A missing attribute keeps the model's default (null strings, cup 0), and a
            // non-numeric cup makes int.Parse throw.
            if (xmle.HasAttribute("cup"))
            {
                title.cup = int.Parse(xmle.GetAttribute("cup"));
            }
            titleList.Add(title);
        }
        return titleList;
    }

    public List<ThreePointModel> LoadThreePointData()
    {
        List<ThreePointModel> threePointList = new List<ThreePointModel>();
        XmlDocument xmldoc = new XmlDocument();

        TextAsset xml = Resources.Load("GameConfig/ThreePointComputerConfig") as TextAsset;
        xmldoc.LoadXml(xml.text);
        XmlNode xmlnode = xmldoc.SelectSingleNode("computers");
        for (int i = 0; i < xmlnode.ChildNodes.Count; i++)
        {
            ThreePointModel threePoint = new ThreePointModel();
            XmlElement xmle = (XmlElement)xmlnode.SelectSingleNode("computer" + (i + 1));
            if (xmle.HasAttribute("playerName"))
            {
                threePoint.playerName = xmle.GetAttribute("playerName");
            }
            else
            {
                // Without playerName, the name falls back to Computer plus the 1-based position,
                // so the third element becomes Computer3.
                threePoint.playerName = "Computer" + (i + 1);
            }
            if (xmle.HasAttribute("shootNormalCount"))
            {
                threePoint.shootNormalCount = int.Parse(xmle.GetAttribute("shootNormalCount"));
            }
            else
            {
                threePoint.shootNormalCount = 0;
            }
            if (xmle.HasAttribute("shootColorCount"))
            {
                threePoint.shootColorCount = int.Parse(xmle.GetAttribute("shootColorCount"));
            }
            else
            {
                threePoint.shootColorCount = 0;
            }
            if (xmle.HasAttribute("highScore"))
            {
                threePoint.highScore = int.Parse(xmle.GetAttribute("highScore"));
            }
            else
            {
                threePoint.highScore = 0;
            }
            // Example: shootNormalCount 10 and shootColorCount 5 give hitRatio (5+10)/25 = 0.6 and
            // curScore 10 + 5*2 = 20, so color shots count double in the score.
            threePoint.hitRatio = (threePoint.shootColorCount + threePoint.shootNormalCount) / 25.0f;
            threePoint.curScore = threePoint.shootNormalCount + threePoint.shootColorCount*2;
            threePointList.Add(threePoint);
        }
        return threePointList;
    }
}
