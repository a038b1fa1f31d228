/*
 * Loads per-map dialogue from an XML system file into three map slots, indexed by each map
 * element's 1-based bigMap attribute. Each map gets two TalkData arrays: one is filled from mainJ
 * elements and sized by the mainJob element's max attribute, and the other is filled from sJob
 * elements and sized by the snipJob element's max attribute. Any slot that no element fills stays
 * null.
 */
using UnityEngine;
using System;
using System.Xml;

public class MapTalkDataManage : TSingleton<MapTalkDataManage>
{
	/// <summary>
	/// There are only three slots, so a bigMap value outside 1 to 3 makes the final store throw,
	/// and because that store is outside any try, the rest of the load stops.
	/// </summary>
	public MapTalkData[]m_mapTalk = new MapTalkData[3];
	public MapTalkDataManage()
	{
	
	}

	public void loadData(String fileName)
	{
		XmlDocument doc = FileManage.GetSystemFile(fileName);
		XmlElement root = doc.DocumentElement;
		XmlNodeList mapList =  root.GetElementsByTagName("map");
		foreach(XmlNode mapNode in mapList)
		{
			XmlElement mapEle = (XmlElement)mapNode;
			int bigNum = int.Parse(mapEle.GetAttribute("bigMap"));

			XmlElement jobsEle = (XmlElement)mapEle.GetElementsByTagName ("mainJob")[0];
			MapTalkData md = new MapTalkData ();
			md.m_mainTalk = new TalkData[int.Parse(jobsEle.GetAttribute("max"))];
			// GetElementsByTagName searches every descendant of the map, so mainJ elements are
			// collected whether or not they sit inside mainJob.
			XmlNodeList jobNodes = mapEle.GetElementsByTagName ("mainJ");
			foreach(XmlNode jobNode in jobNodes)
			{
				try 
				{
					TalkData td = new TalkData();
					XmlElement jobEle = (XmlElement)jobNode;
					int index = int.Parse(jobEle.GetAttribute("id"));
					// Ids are 1-based: with max="5", id 5 lands in slot 4 and id 6 is skipped.
					if(index < 1 || index > md.m_mainTalk.Length)
					{
						continue;
					}
					int talkNum = int.Parse(jobEle.GetAttribute("talkNum"));
					td.m_num = talkNum;
					// For a talkNum of zero or less, m_talk stays null while m_num still holds
					// that value.
					if(talkNum > 0)
					{
						td.m_talk = new string[talkNum];
						for(int i = 0;i < talkNum;i++)
						{
							string talk = jobEle.GetAttribute("talk"+(i+1));
							td.m_talk[i] = talk;
						}
					}
					md.m_mainTalk[index-1] = td;
				}
				catch(Exception ex)
				{
					// A parse failure drops only this entry, and its slot stays null.
					Debug.Log (ex.ToString());
				}

			}
			jobsEle = (XmlElement)mapEle.GetElementsByTagName ("snipJob")[0];
			md.m_snipTalk = new TalkData[int.Parse(jobsEle.GetAttribute("max"))];
			jobNodes = mapEle.GetElementsByTagName ("sJob");
			foreach(XmlNode jobNode in jobNodes)
			{
				try
				{
					TalkData td = new TalkData();
					XmlElement jobEle = (XmlElement)jobNode;
					int index = int.Parse(jobEle.GetAttribute("id"));
					if(index < 1 || index > md.m_snipTalk.Length)
					{
						continue;
					}
					int talkNum = int.Parse(jobEle.GetAttribute("talkNum"));
					td.m_num = talkNum;
					if(talkNum > 0)
					{
						td.m_talk = new string[talkNum];
						for(int i = 0;i < talkNum;i++)
						{
							string talk = jobEle.GetAttribute("talk"+(i+1));
							td.m_talk[i] = talk;
						}
					}
					md.m_snipTalk[index-1] = td;
				}
				catch(Exception ex)
				{
					Debug.Log (ex.ToString());
				}
				
			}
			m_mapTalk[bigNum-1] = md;
		}
	}
}

public class MapTalkData
{
	public TalkData[]m_mainTalk;
	public TalkData[]m_snipTalk;
	public MapTalkData()
	{
	
	}
}

public class TalkData
{
	public string[]m_talk;
	public int m_num;
	public TalkData()
	{
	
	}
}
