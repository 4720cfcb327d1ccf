// System.Management (WMI) の代わり。
// Windows のサービス制御 (WMI の Win32_Service) はこのマシン (Debian + Mono) にはなく、Mono の System.Management は
// どの呼び出しも NotImplementedException を投げる。src/MySQL.cs が使う型とメンバーだけを持ち、
// Win32_Service を Debian のサービススクリプト (service <名前> status|start|stop) で答える:
// State は "Running" / "Stopped"、StartService / StopService の ReturnValue は成功で 0 (スクリプトの終了コード)。
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// WMI クラスの問い合わせ (Win32_Service だけ)
    /// </summary>
    public class SelectQuery
    {
        internal readonly string ClassName;

        public SelectQuery(string className)
        {
            ClassName = className;
        }
    }

    /// <summary>
    /// 問い合わせの結果を返す
    /// </summary>
    public class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        // /etc/init.d のサービススクリプトそれぞれの Win32_Service
        public List<ManagementObject> Get()
        {
            if (query.ClassName != "Win32_Service")
                throw new NotSupportedException(query.ClassName + " はこの代わりのアセンブリでは扱えません。");
            List<ManagementObject> services = new List<ManagementObject>();
            foreach (string script in Directory.GetFiles(ManagementObject.ServiceDirectory))
                services.Add(new ManagementObject(Path.GetFileName(script)));
            return services;
        }
    }

    /// <summary>
    /// WMI オブジェクトのプロパティ
    /// </summary>
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementBaseObject()
        {
        }

        public object this[string propertyName]
        {
            get { return GetProperty(propertyName); }
        }

        internal virtual object GetProperty(string propertyName)
        {
            return properties[propertyName];
        }

        internal void SetProperty(string propertyName, object value)
        {
            properties[propertyName] = value;
        }
    }

    /// <summary>
    /// Win32_Service のサービス: Name, State と StartService / StopService
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        internal const string ServiceDirectory = "/etc/init.d";
        private readonly string name;

        internal ManagementObject(string name)
        {
            this.name = name;
        }

        // path は "Win32_Service.Name='サービス名'"
        public ManagementObject(string scope, string path, object options)
        {
            // The scope and options arguments are ignored here, while the WMI class connects to
            // the namespace named in scope.
            Match m = Regex.Match(path, @"^Win32_Service\.Name='([\w.@-]+)'$");
            if (!m.Success)
                throw new ArgumentException(path + " はこの代わりのアセンブリでは扱えません。", "path");
            name = m.Groups[1].Value;
        }

        internal override object GetProperty(string propertyName)
        {
            switch (propertyName) {
                case "Name": return name;
                // Any non-zero exit code of the status script reads as "Stopped", while WMI's
                // Win32_Service also reports states such as "Paused" or "Start Pending".
                case "State": return RunService("status") == 0 ? "Running" : "Stopped";
            }
            return base.GetProperty(propertyName);
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            string action;
            switch (methodName) {
                case "StartService": action = "start"; break;
                case "StopService": action = "stop"; break;
                default: throw new NotSupportedException(methodName + " はこの代わりのアセンブリでは扱えません。");
            }
            ManagementBaseObject outParams = new ManagementBaseObject();
            outParams.SetProperty("ReturnValue", (uint)RunService(action));
            return outParams;
        }

        // service <名前> <action> の終了コード。起動したサーバーが出力を持ち続けないよう、出力は捨てる
        private int RunService(string action)
        {
            ProcessStartInfo psi = new ProcessStartInfo("/bin/sh", "-c \"service " + name + " " + action + " </dev/null >/dev/null 2>&1\"");
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi)) {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
