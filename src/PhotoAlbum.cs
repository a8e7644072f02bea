using UnityEngine;
/// <summary>
/// 相册-未制作
/// </summary>
public class PhotoAlbum : Instrument
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// 点击-开启相册
	/// </summary>
	public override void ITouchClick()
	{
		
	}
	/// <summary>
	/// 停靠-换一张照片
	/// </summary>
	public override void ITouchStay()
	{
		// Inherited behaviour for now; clicks do nothing.
		base.ITouchStay();
	}
}
