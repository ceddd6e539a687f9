      /*
       * Shows a news page in a web browser that is built inside the panel about a second after the
       * control starts. The timer's single tick builds the browser, which shows a cached HTML copy
       * if that copy is less than a day old and otherwise downloads the page asynchronously.
       * ReadCompleted then cleans the download, checks it, caches it and shows it. UpdateNews and
       * the RTF helpers work on the rich text box instead.
       */
      using System;
      using System.Windows.Forms;
      using DevExpress.XtraEditors;
      using System.IO;
      using System.Net;
      using System.Diagnostics.CodeAnalysis;
      using CynoNo;
      using CynoNo.Fusion.Studio;
      using CynoNo.Fusion.Studio.Properties;
      namespace CynoNo.Fusion.Studio
      {
          public partial class ControlNews : XtraUserControl
          {
              public ControlNews()
              {
                  InitializeComponent();
              }
      
              private void ControlNews_Load(object sender, EventArgs e)
              {
              }
      
              private void timerGetNews_Tick(object sender, EventArgs e)
              {
                  // Switching the timer off at once makes the tick fire only once, so only one
                  // browser is created.
                  timerGetNews.Enabled = false;
      
                  if (null == browser)
                  {
                      CreateBrowser();
                  }
      
      
      
              }
      
              private void CreateBrowser()
              {
                  browser = WebBrowserCreator.CreateWebBrowser(panelWeb);
      
                  try
                  {
                      // ReadCompleted writes to this same path, so both methods must build it the
                      // same way.
                      string sNewsFile = Global.CachePath + "\\News.html";
      
                      //--- Get the page from the account dir first   
                      bool bForceRefresh = true;
                      if (File.Exists(sNewsFile))
                      {
                          DateTime dFileTime = File.GetLastWriteTime(sNewsFile);
                          // Age of the cached file from its last write time: a file written 20
                          // hours ago is about 0.83 days old and is reused, while one written 30
                          // hours ago is 1.25 days old and forces a download.
                          TimeSpan deltaDays = new TimeSpan(DateTime.Now.Ticks - dFileTime.Ticks);
                          if (deltaDays.TotalDays < 1)
                              bForceRefresh = false;
                      }
      
                      if(bForceRefresh)
                      {
                          string resource = Uri.EscapeUriString("http://www.news-host.example/tracker/news.aspx?Subject=StockFusion Studio");  
                          WebClient client = new WebClient();
                          client.Headers.Add(HttpRequestHeader.KeepAlive, "False");
                          client.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0");
                          client.OpenReadCompleted += new OpenReadCompletedEventHandler(ReadCompleted);
                          // The result arrives in ReadCompleted, and the browser stays empty until
                          // then; a failed or rejected download leaves it empty.
                          client.OpenReadAsync(new Uri(resource));
                      }
                      else
                      {
                          browser.Navigate(sNewsFile);   
                      }
      
                  }
                  catch (Exception e)
                  {
                      // Any exception is only logged, and the browser is left without a page.
                      CynoNo.Util.Debug.Log(e);
                  }
              }
      
              void ReadCompleted(object sender, OpenReadCompletedEventArgs e)
              {   
                  try
                  {
                      if (e.Error == null)
                      {
                          Stream httpStream = e.Result;
                          StreamReader sr = new StreamReader(httpStream);
                          sNews = sr.ReadToEnd();
      
                          // Scripts and comments are stripped before the text is checked or saved.
                          sNews = CynoNo.Util.Html.RemoveScripts(sNews);
                          sNews = CynoNo.Util.Html.RemoveComments(sNews);
      
                          // A page without this caption text is neither cached nor shown, and any
                          // older cached file stays as it was.
                          if (!sNews.Contains("Product news"))
                          {
                              httpStream.Close();
                              return;
                          }
      
                          string sNewsFile = Global.CachePath + "\\News.html";
                          // Marked as a page from the internet, so the browser shows the saved file in the internet zone
                          File.WriteAllText(sNewsFile, "<!-- saved from url=(0014)about:internet -->\r\n" + sNews);
                          // The download was started from the timer tick on the UI thread, so this
                          // completion event runs on that thread too and can use the browser
                          // directly.
                          browser.Navigate(sNewsFile);
                      }
      
                      e.Result.Close();
                      
                  }
                  catch (Exception E)
                  {
                      CynoNo.Util.Debug.Log(E);
                  }
                  finally
                  {
                      ((WebClient)sender).Dispose();
                  }
              }
      
      
              public void UpdateNews()
              {
                  // Replaces the content of the rich text box, which starts hidden, with the RTF
                  // held in the resources.
                  richTextNews.Rtf = Resources.NewsLine;
              }
      
              public string NewsRtf(string sXML)
              {      
                  // The result is only this fixed header plus the closing brace added next; sXML
                  // is not used in it.
                  string sReturn = @"{\rtf1\ansi\ansicpg1251\deff0\deflang1049\deflangfe1049\deftab708{\fonttbl{\f0\fswiss\fprq2\fcharset204 Tahoma;}{\f1\fnil\fprq2\fcharset2 Wingdings;}}{\colortbl ;\red0\green0\blue255;\red153\green153\blue153;}{\*\generator StockFusion Studio 1.0;}\viewkind4\uc1\pard\nowidctlpar\f0\fs18 ";
                  sReturn += "}";
                  return sReturn;
              }
      
              public string NewsItemRtf(string sXML)
              {
                  string sReturn = "";
                  // Null or empty input returns an empty string at once.
                  if (null == sXML || 0 == sXML.Length)
                      return "";
      
      
                  return sReturn;
              }
          }
      }
