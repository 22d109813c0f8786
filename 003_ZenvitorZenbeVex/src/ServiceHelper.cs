/*
 * Wraps System.ServiceProcess and Windows identity checks for local services: looking a service up
 * by name, reading whether it is running, starting it, and checking whether the process holds the
 * Administrator role. Each method catches exceptions, logs them and reports failure as false
 * instead of throwing.
 */
using log4net;
using System;
using System.Security.Principal;
using System.ServiceProcess;

namespace Zenvitor.ZenbeVex
{
    public static class ServiceHelper
    {
        static ILog log = LogManager.GetLogger(typeof(ServiceHelper));

        /// <summary>
        /// 服务是否存在
        /// </summary>
        public static bool HasService(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            try
            {
                // Enumerates every installed service and compares ServiceName exactly and
                // case-sensitively; an empty list or an exception yields false.
                ServiceController[] services = ServiceController.GetServices();
                if (services != null && services.Length > 0)
                {
                    foreach (ServiceController sc in services)
                    {
                        if (sc != null && sc.ServiceName == name)
                            return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 服务是否已经在运行
        /// </summary>
        public static bool ServiceIsRunning(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            try
            {
                using (ServiceController sc = new ServiceController(name))
                {
                    // Only Running counts, so a service that is still starting reports false; an
                    // unknown name makes Status throw, which also ends in false.
                    return sc.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 启动已有的服务(在启动前需要提升当前进程权限至管理员)
        /// </summary>
        public static bool StartService(string name, out string errMsg)
        {
            // errMsg stays empty on success and when name is empty; it carries the exception
            // message only when starting or waiting fails.
            errMsg = "";
            if (string.IsNullOrEmpty(name))
                return false;

            log.Info("Trying to start service " + name);
            try
            {
                //连接到本地计算机
                using (ServiceController sc = new ServiceController(name))
                {
                    //服务没有在运行
                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        // A service already running is left alone and counts as success; otherwise
                        // WaitForStatus throws if the service is not Running within five seconds,
                        // and that returns false.
                        TimeSpan timeout = TimeSpan.FromMilliseconds(5000);

                        //启动此服务并等待其状态更改为 running
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                log.InfoFormat("Error in starting service, {0}, {1}.", name, errMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断当前进程是否以以管理员身份运行
        /// </summary>
        public static bool IsAdministratorRun()
        {
            try
            {
                WindowsIdentity wi = WindowsIdentity.GetCurrent();
                if (wi == null)
                    return false;

                WindowsPrincipal wp = new WindowsPrincipal(wi);
                // Checks the current process token; under User Account Control a non-elevated
                // process of an administrator account is not reported as in the role.
                return wp.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return false;
        }
    }
}
