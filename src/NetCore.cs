/*
 * Wraps a web service proxy for the client. The constructor sets proxy credentials, the first
 * configured address and a process-wide certificate check, then starts a one-second timer. Login
 * walks the configured addresses until one answers, and stores the returned UID and status in a
 * shared ConnectionState whose credential every later call sends. Search and document calls copy
 * the server's reported status back into that state. The timer asks for status about once a minute
 * through an asynchronous call whose completion handler may mark the session disconnected. The
 * Sprav lookups return null when their call throws.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net;
using System.Timers;
using Client.AS;

namespace Client
{
  public class NetCore
  {
    /// <summary>
    /// Fires OnTimedEvent every second on a thread-pool thread; the status check runs only on every
    /// sixtieth tick.
    /// </summary>
    System.Timers.Timer timer;
    private Client.AS.Service1 ws;
    ConnectionState connectionState;
    Form mainForm;

    /// <summary>
    /// Counts timer ticks since the last status check; reset to 0 when it reaches 60.
    /// </summary>
    private int period60s = 0;

    public NetCore(Form mainForm)
    {
      this.mainForm = mainForm;

      // Assigning the static ServicePointManager callback affects every HTTPS request in the
      // process, not only this proxy.
      ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;

      ws = new Client.AS.Service1();
      ws.Proxy = System.Net.WebRequest.DefaultWebProxy;

      // Explicit credentials are used only when a non-empty proxy user name is configured;
      // otherwise the current user's default credentials go to the proxy.
      if (Global.Options.ProxyUserName != null &&
              Global.Options.ProxyUserName != "")
          ws.Proxy.Credentials =
                              new System.Net.NetworkCredential(
                              Global.Options.ProxyUserName,
                              Global.Options.ProxyPassword);
      else
          ws.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;

      // If the first address can't be read or assigned, the proxy keeps its default URL; Login
      // sets the URL again for each address it tries.
      try
      {
        ws.Url = Global.Options.Address[0];
      }
      catch
      {

      }

      // Subscribed once here so each GetStatusAsync call made by the timer reports back through
      // GetStatus_Completed.
      ws.GetStatusCompleted += new GetStatusCompletedEventHandler(GetStatus_Completed);

      connectionState = new ConnectionState();

      timer = new System.Timers.Timer();
      timer.Interval = 1000;//every 1s
      timer.Elapsed += OnTimedEvent;
      timer.Start();
    }

    /// <summary>
    /// Accepts a server certificate only when the platform reported no policy errors, so a name
    /// mismatch or an untrusted chain fails the request.
    /// </summary>
    public bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
      return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
    }

    void OnTimedEvent(object source, ElapsedEventArgs e)
    {
      period60s++;

      // With a 1000 ms interval the counter reaches 60 after about sixty seconds: ticks 1 to 59 do
      // nothing, and tick 60 resets it and checks status.
      if (period60s >= 60)
      {
        period60s = 0;

        if (connectionState.Connected)
        {
          try
          {
            GetStatus();
          }
          catch (Exception ex)
          {
            Client.Tools.ExceptionHandler(ex);

            // When starting the status request throws, a ping to a fixed external host decides
            // whether the network is gone; only if that ping fails is the session marked
            // disconnected and the user told.
            if (!Tools.PingServer("ya.ru"))
            {
              connectionState.Connected = false;
              MessageBox.Show(Localizable.NetMessage.UserDisconect[Localizable.lang]);
            }
          }
        }
      }
    }

    /// <summary>
    /// Tries each non-empty configured address in order and returns the first successful login; the
    /// for loop's body is the if statement below, so empty entries are skipped without a request.
    /// </summary>
    public OnLogin Login(string login, string pass, string hwKey, string hashName)
    {
      Client.AS.OnLogin preResult = null;
      OnLogin result = null;
      bool proxyException = false;

      // The UID is cleared before any attempt so a failed login never keeps the identifier from an
      // earlier session.
      connectionState.Credential.UID = 0;
      connectionState.Credential.Login = login;
      connectionState.Credential.Password = pass;
      connectionState.Credential.HWKey = hwKey;

      for(int i = 0; i < Global.Options.Address.Count; i++)
      if (Global.Options.Address[i].Length != 0)
      {
        try
        {
          ws.Url = Global.Options.Address[i];
        }
        catch
        {
          // An address the proxy rejects as a URL is skipped and the next one is tried.
          continue;
        }

        try
        {
          preResult = ws.Login(connectionState.Credential, hashName, Application.ProductVersion);
          // Receives the index of the address that answered; for addresses ["", A, B] where A
          // throws and B answers, i is 2.
          Tools.SortAddress(i);

          // Connected, Message and UID come from the server's UserStatus, so a login that reached
          // the server but was refused still returns here, with Connected false.
          connectionState.Connected = preResult.UserStatus.Connected;
          connectionState.Message = preResult.UserStatus.ErrorMessage;
          connectionState.Credential.UID = preResult.UserStatus.UID;
          result = preResult;
        }
        catch (Exception e)
        {
          if (e is WebException)
          {
            WebException we = (WebException)e;
            // A 407 from the proxy stops the loop at once, because every other address would go
            // through the same proxy; other errors move on to the next address.
            if (we.Status == WebExceptionStatus.ProtocolError &&
              ((HttpWebResponse)we.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
            {
              proxyException = true;
              Tools.ExceptionHandler(e);
              break;
            }
          }
          Tools.ExceptionHandler(e);
          continue;
        }

        return result; // Connected OK
      }

      // Reached when no address answered or the proxy demanded authentication; the caller gets an
      // empty OnLogin and the reason in ConnectionState.Message.
      result = new OnLogin();
      // Setting Connected to false also blanks the stored login and password through the
      // ConnectionState setter.
      connectionState.Connected = false;

      if (proxyException) connectionState.Message = Localizable.NetMessage.MsgProxy[Localizable.lang];
      else connectionState.Message = Localizable.NetMessage.MsgConnectionFailed[Localizable.lang];

      return result;
    }

    /// <summary>
    /// Does nothing when not connected; otherwise the local state is marked disconnected even if
    /// the server call throws.
    /// </summary>
    public void Logout()
    {
      if (!connectionState.Connected) return;

      try
      {
        ws.Logout(connectionState.Credential);
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      connectionState.Connected = false;
    }

    /// <summary>
    /// If the call throws, the caller still gets a non-null result with an empty UserStatus, and
    /// the empty Message makes ConnectionState report its default disconnected text.
    /// </summary>
    public SearchResult FindDocuments(SearchQuery query)
    {
      Client.AS.SearchResult result = null;

      try
        {
          result = ws.FindDocuments(connectionState.Credential, query);
          connectionState.Connected = result.UserStatus.Connected;
          connectionState.Message = result.UserStatus.ErrorMessage;

          return result;
        }
        catch (Exception e)
        {
          connectionState.Connected = false;
          connectionState.Message = "";
          Client.Tools.ExceptionHandler(e);
          result = new Client.AS.SearchResult();
          result.UserStatus = new Client.AS.UserStatus();
        }

      return result;
    }

    /// <summary>
    /// Unlike FindDocuments, returns null when the call throws, so callers must check before using
    /// the entry.
    /// </summary>
    public DocEntry GetDocument(int doc_id, bool withContent)
    {
      Client.AS.DocEntry result = null;

      try
      {
          result = ws.GetDocument(connectionState.Credential, doc_id, withContent);
          connectionState.Connected = result.UserStatus.Connected;
          connectionState.Message = result.UserStatus.ErrorMessage;

          return result;
    }
    catch (Exception e)
    {
          connectionState.Connected = false;
          connectionState.Message = "";
          Client.Tools.ExceptionHandler(e);
    }

    return result;
    }

    public void GetStatus()
    {
      // Reads through the public property, which returns the same ConnectionState instance as the
      // field.
      if (!ConnectionState.Connected) return;

      try
      {
        // Only starts the request; the outcome arrives in GetStatus_Completed, so this catch
        // covers starting the call, not the server's reply.
        ws.GetStatusAsync(connectionState.Credential);
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }
    }

    /// <summary>
    /// Ignores a reply that arrives after the session was already marked disconnected; otherwise it
    /// adopts the server's status and shows its message when the server ends the session. Reading
    /// e.Result rethrows the error of a failed asynchronous call, which the catch turns into a
    /// disconnect.
    /// </summary>
    private void GetStatus_Completed(object sender, GetStatusCompletedEventArgs e)
    {
      try
      {
        if (connectionState.Connected)
        {
          connectionState.Connected = e.Result.Connected;
          connectionState.Message = e.Result.ErrorMessage;
          if (!e.Result.Connected)
          {
            MessageBox.Show(connectionState.Message);
          }
        }
      }
      catch (Exception ex)
      {
        Client.Tools.ExceptionHandler(ex);
        connectionState.Connected = false;
      }
    }

    /// <summary>
    /// Returns false without a request when disconnected, and also false when the call throws, so
    /// the result alone does not separate a refusal from a failure.
    /// </summary>
    public bool Print(int doc_id, string printName, bool orig)
    {
      if (!connectionState.Connected) return false;

      bool result = false;

      try
      {
        result = ws.Print(connectionState.Credential, doc_id, printName, orig);
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return result;
    }

    /// <summary>
    /// Same pattern as Print: false when disconnected or when the call throws, otherwise the
    /// server's answer.
    /// </summary>
    public bool Copy(int doc_id, int paragraphsCount, bool orig)
    {
      if (!connectionState.Connected) return false;

      bool result = false;

      try
      {
        result = ws.Copy(connectionState.Credential, doc_id, paragraphsCount, orig);
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return result;
    }

    /// <summary>
    /// Each Sprav lookup below follows one pattern: send the stored credential and return the
    /// array, or return null after handing any exception to Tools.ExceptionHandler; none of them
    /// checks Connected first.
    /// </summary>
    public AS.DocTypesItem[] GetSpravDocTypes()
    {
      AS.DocTypesItem[] docTypesList = null;

      try
      {
        docTypesList = ws.GetSpravDocTypes(connectionState.Credential);

        return docTypesList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return docTypesList;
    }

    public AS.PartsItem[] GetSpravParts()
    {
      AS.PartsItem[] partsList = null;

      try
      {
        partsList = ws.GetSpravParts(connectionState.Credential);

        return partsList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return partsList;
    }

    public AS.StatusItem[] GetSpravStatus()
    {
      AS.StatusItem[] statusList = null;

      try
      {
        statusList = ws.GetSpravStatus(connectionState.Credential);

        return statusList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return statusList;
    }

    public OrgsItem[] GetSpravOrgs()
    {
      OrgsItem[] orgsList = null;

      try
      {
        orgsList = ws.GetSpravOrgs(connectionState.Credential);

        return orgsList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return orgsList;
    }
    public OrgsRegItem[] GetSpravOrgsReg()
    {
      OrgsRegItem[] orgsRegList = null;

      try
      {
        orgsRegList = ws.GetSpravOrgsReg(connectionState.Credential);

        return orgsRegList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return orgsRegList;
    }

    public PressItem[] GetSpravPress()
    {
      PressItem[] pressList = null;

      try
      {
        pressList = ws.GetSpravPress(connectionState.Credential);

        return pressList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return pressList;
    }
    public AS.WordsItem[] GetSpravWords()
    {
      AS.WordsItem[] wordsList = null;

      try
      {
        wordsList = ws.GetSpravWords(connectionState.Credential);

        return wordsList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return wordsList;
    }

    public AS.RazdelItem[] GetSpravRazdel()
    {
      AS.RazdelItem[] razdelList = null;

      try
      {
        razdelList = ws.GetSpravRazdel(connectionState.Credential);

        return razdelList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return razdelList;
    }

    public LangItem[] GetSpravLangs()
    {
      LangItem[] langList = null;

      try
      {
        langList = ws.GetSpravLangs(connectionState.Credential);

        return langList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return langList;
    }

    public LinkTypeItem[] GetSpravLinkType()
    {
      LinkTypeItem[] linkTypeList = null;

      try
      {
        linkTypeList = ws.GetSpravLinkType(connectionState.Credential);

        return linkTypeList;
      }
      catch (Exception e)
      {
        Client.Tools.ExceptionHandler(e);
      }

      return linkTypeList;
    }

    public Client.AS.Service1 WS
    {
      get { return ws; }
    }

    public ConnectionState ConnectionState
    {
      get { return connectionState; }
    }
  }

  /// <summary>
  /// Holds the session shared by all NetCore calls: the credential sent with each request, the
  /// connected flag and the last server message.
  /// </summary>
  public class ConnectionState
  {
    bool connected;
    string message;

    //Информация о соединении
    private Client.AS.UserCredential credential;
    public Client.AS.UserCredential Credential
    {
      get { return credential; }
    }

    public ConnectionState()
    {
      Connected = false;
      Message = "";
      credential = new Client.AS.UserCredential();
    }

    public bool Connected
    {
      get { return connected; }
      // Every assignment of false blanks the login and password, while UID and HWKey keep their
      // values.
      set { connected = value;
      if (!connected && credential != null)
      {
        credential.Login = "";
        credential.Password = "";
      }
      }
    }

    public string Message
    {
      get 
      {
        // When disconnected and no message is stored, a fixed English text is returned instead of
        // null or an empty string; when connected, the stored value, possibly null, is returned as
        // is.
        if (Connected == false)
        {
          if (message == null || message == "") return "User disconnected";
          else return message;
        }
        else return message; 
      }
      set { message = value; }
    }
  }

  /// <summary>
  /// Accepts a certificate only when the reported problem code is 0; any non-zero code rejects it.
  /// </summary>
  public class TrustAllCertificatePolicy : ICertificatePolicy
  {
    public bool CheckValidationResult(ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert,
      WebRequest req, int problem)
    {
      return problem == 0;
    }
  }

}
