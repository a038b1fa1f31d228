/*
 * Runs the intro as a callback chain. Each image starts the next as its own fade begins, so images
 * cross-fade, and word callbacks swap the caption during that fade. After the last image's tween,
 * m_end fades in, the overlays hide, m_end fades out, and GameStart.ChangeSc runs before this
 * object deactivates. m_images needs at least seven entries.
 */
using UnityEngine;

public class CGManage : MonoBehaviour {
	
	public GameObject[] m_images;
	
	public GameObject m_begin;
	
	public GameObject m_end;
	
	public GameObject m_toOld;
	
	public GameObject m_ziBg;
	
	public GameObject m_kuang;
	
	public GameObject m_heidi;
	
	public UILabel m_zi;
	
	public AudioSource m_audio;
	
	public GameStart m_start;
	
	/// <summary>
	/// The typewriter callback turns looping off once a caption finishes typing, so each caption's
	/// sound loops only while it types.
	/// </summary>
	public void stratCGAnima ()
	{
		runCGBegin();
		m_zi.gameObject.GetComponent<TypewriterEffect>().m_callBack = WrodsCallBack;
	}
	
	public void runCGBegin()
	{   
		// Zero move time and delay, so runCGImage1 fires almost at once while m_begin fades over
		// three seconds.
		m_begin.GetComponent<CGFImageAinm>().RunAim(0,0,3,new Vector3(0,0,0),null,runCGImage1);
	}
	
	/// <summary>
	/// Unlike the later steps this does not activate m_images[0], so it must already be active.
	/// </summary>
	public void runCGImage1()
	{
		m_zi.text = "1937年七七事变以后,日本帝国主义发动了全面侵华战争。";
		m_images[0].GetComponent<CGFImageAinm>().RunAim(8,5,3,new Vector3(0,100,0),null,runCGImage2);
		
		m_audio.loop = true;
		m_audio.Play();
	}
	
	public void runCGImage2()
	{
		
		m_images[1].SetActive(true);
		m_images[1].GetComponent<CGFImageAinm >().RunAim(8,5,3,new Vector3(0,-150,0),changeWords1,runCGImage3);
		
	}
	
	public void changeWords1()
	{
		m_zi.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		m_zi.text = "烧…… 杀…… 抢……  奸淫掳掠……………";
		m_audio.loop = true;
		m_audio.Play();
	}
	
	public void runCGImage3()
	{
		m_images[2].SetActive(true);
		m_images[2].GetComponent<CGFImageAinm>().RunAim(8,5,3,new Vector3(100,0,0),null,runCGImage4);
	}
	
	public void runCGImage4()
	{
		m_images[3].SetActive(true);
		m_images[3].GetComponent<CGFImageAinm>().RunAim(8,5,3,new Vector3(0,100,0),changeWords2,runCGImage5);
	}
	
	
	public void changeWords2()
	{
		m_zi.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		m_zi.text = "祖国同胞至此生活在水深火热之中。";
		
		m_audio.loop = true;
		m_audio.Play();
	}
	
	public void runCGImage5()
	{
		m_images[4].SetActive(true);
		m_images[4].GetComponent<CGFImageAinm>().RunAim(8,5,3,new Vector3(0,-100,0),null,runCGImage6);
	}
	
	public void changeWords3()
	{
		m_zi.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		m_zi.text = "面对帝国主义滔天罪行！我们的改变就从这里开始。。。";
		
		m_audio.loop = true;
		m_audio.Play();
		
		TweenAlpha.Begin(m_toOld,0.5f,0.2f);
	}
	
	public void runCGImage6()
	{
		m_images[5].SetActive(true);
		m_images[5].GetComponent<CGFImageAinm>().RunAim(8,5,3,new Vector3(0,0,0),changeWords3,runCGImage7);
	}
	
	public void runCGImage7()
	{
		
		m_images[6].SetActive(true);
		
		TweenPosition.Begin(m_images[6],8,new Vector3(0,0,0)).AddOnFinished(runEndImage);
		
		
	}
	
	public void runEndImage()
	{
		
		m_end.SetActive(true);
		TweenAlpha.Begin(m_end,3,1).AddOnFinished(endCall);
	}
	
	public void endCall()
	{
		Destroy(m_images[6]);
		m_toOld.SetActive(false);
		m_ziBg.SetActive(false);
		m_kuang.SetActive(false);
		m_heidi.SetActive(false);
		
		
		m_zi.gameObject.SetActive(false);
		// Fading m_end back to 0 over one second leads into the game start screen.
		TweenAlpha.Begin(m_end,1.0f,0).AddOnFinished(showGameStart);
	}
	
	public void WrodsCallBack()
	{
		m_audio.loop = false;
	}
	
	public void showGameStart()
	{
		m_start.ChangeSc();
		gameObject.SetActive(false);
	}
}
