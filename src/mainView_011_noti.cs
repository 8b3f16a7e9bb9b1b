/*
 * Shows the announcement text and, only when Global.isUpDateNoti is set, an update button. The
 * button downloads Global.NewVersion through DownloadUpdatePanelScript, with the slider showing
 * progress. On completion FinishLoadScene renames the download to an .apk, passes it to gunshiTest
 * to install, stores the version in PlayerPrefs and closes. With no new version the panel just
 * clears the update flag and closes.
 */
using UnityEngine;
using System.Collections;
using System;

public class mainView_011_noti : MonoBehaviour {
    public UISlider MUiSlider;
    //更新钮
    public GameObject updateBtn;
    //取消按钮
    public GameObject cancelBtn;
    //信息
    public UILabel MUiLabel;
    //是否更新
    private bool isClickUpdateBtn;
    //全局方法脚本
    private GlobalMethod mGlobalMethod;
    //下载更新面板脚本
    private DownloadUpdatePanelScript mDownloadUpdatePanelScript;
   //gunshiTest 脚本
    private gunshiTest mGunshiTest;
    void Awake()
    {
        //设置点击监听事件
        UIEventListener.Get(updateBtn).onClick = ClickUpdate;
        UIEventListener.Get(cancelBtn).onClick = ClickCancel;
        mGlobalMethod = GetComponent<GlobalMethod>();
        mDownloadUpdatePanelScript = DownloadUpdatePanelScript.Init;
        // Needs a scene object named "Main Camera2" with a gunshiTest component, which performs
        // the install later.
        mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
    }
    void Start()
    {
        //公告更新
        MUiLabel.text = Global.Noti;
        //设置active
        NGUITools.SetActive(updateBtn,Global.isUpDateNoti);
    }
    /// <summary>
    /// 取消
    /// </summary>
    /// <param name="go"></param>
    void ClickCancel(GameObject go)
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="go"></param>
    void ClickUpdate(GameObject go)
    {
        // The flag, together with the disabled colliders on both buttons, keeps the download from
        // starting twice or being cancelled midway.
        if (isClickUpdateBtn)
            return;

        //创建加载动画
        mGlobalMethod.CreateLoading(transform);

        isClickUpdateBtn = true;
        updateBtn.GetComponent<BoxCollider>().enabled=false;
        cancelBtn.GetComponent<BoxCollider>().enabled=false;

         UpdateVersion();
        
    }
    /// <summary>
    /// 更新公告
    /// </summary>
    /// <returns></returns>
    IEnumerator UpdateNoti()
    {
        WWW www = new WWW(Global.NotiSource);
        yield return www;
        // The fetched text must contain at least one '#'. Only the segment after the first one is
        // shown.
        string[] mNoti = www.text.Split('#');
        MUiLabel.text = mNoti[1];
        isClickUpdateBtn = false;
        mGlobalMethod.DeleteLoading();
        // Waits two seconds so the new notice can be read before the panel closes.
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
    /// <summary>
    /// 更新版本
    /// </summary>
    void UpdateVersion()
    {
        if (!string.IsNullOrEmpty(Global.NewVersion))
        {
           { mDownloadUpdatePanelScript.LoadScene(Global.NewVersion,MUiSlider , FinishLoadScene);
            }
            
        }
        else
        {
            Global.isUpDateNoti = false;
            isClickUpdateBtn = false;
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// 下载完成调用保存方法
    /// </summary>
    public void FinishLoadScene()
    {
        // Example: NewVersion "update.pkg" gives "update", so the download is moved to update.apk.
        // Only the text before the first dot is kept.
        string[] finishName = Global.NewVersion.Split('.');

        //保存新文件	
        Debug.Log(finishName[0]);
        //删除上次更新留下的同名安装包
        System.IO.File.Delete(FileSystemPath() + finishName[0] + ".apk");
        // File.Move throws if the target exists, which is why a leftover .apk of the same name is
        // deleted first.
        System.IO.File.Move(FileSystemPath() + Global.NewVersion, FileSystemPath() + finishName[0] + ".apk");

        //表示无需更新
        Global.isUpDateNoti = false;
        isClickUpdateBtn = false;
       // 进行安装							
        mGunshiTest.install( FileSystemPath() + finishName[0] + ".apk");

        //保存本次版本号
        SaveVersion();
    }
    /// <summary>
    /// 获取资源路径
    /// </summary>
    /// <returns></returns>
    string FileSystemPath()
    {
        string path = System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Assetbundles" + System.IO.Path.DirectorySeparatorChar;
        //Android平台 
        if (Application.platform == RuntimePlatform.Android)
        {
            path = "/mnt/sdcard/Assetbundles/";

        }
        //IOS
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = Application.persistentDataPath + "/Assetbundles/";
        }
        return path;
    }
	/// <summary>
    /// 保存版本
    /// </summary>
    void SaveVersion()
    {
        //Save OldVersionconfig
        PlayerPrefs.SetString("NotiData", Global.NewVersion);
        Destroy(gameObject);
    }
}
