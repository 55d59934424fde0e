/*
 * Gives every deriving page one static DataInfo, shared by all requests and static page methods.
 */
using System;
using System.Web.UI;

namespace PollutionManageSystem
{
     /// <summary>
     /// 页面基类:各页面与静态页面方法共用的数据对象
     /// </summary>
     public class BasePage : System.Web.UI.Page
     {
          protected static DataInfo mInfo = new DataInfo();
     }
}
