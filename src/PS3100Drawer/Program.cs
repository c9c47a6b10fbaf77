using System;

namespace PS3100Drawer
{
  class Program
  {
    /// <summary>
    /// Entry points in CashDrawer.dll. The library must be found at run time, or the first call
    /// fails with DllNotFoundException.
    /// </summary>
    public class PortAccess
    {
      [System.Runtime.InteropServices.DllImport("CashDrawer.dll")]
      public static extern void Initial_CashDrawer();

      [System.Runtime.InteropServices.DllImport("CashDrawer.dll")]
      public static extern bool fnPxGetCashDrawerStatus(short num_drawer);

      [System.Runtime.InteropServices.DllImport("CashDrawer.dll")]
      public static extern bool fnPxCashDrawerOpen(short num_drawer);
    }

    /// <summary>
    /// Values for specified action
    /// </summary>
    private enum Action
    {
      /// <summary>
      /// Opens Drawer 1
      /// </summary>
      OPEN_DRAWER_1 = 1,

      /// <summary>
      /// Opens Drawer 2
      /// </summary>
      OPEN_DRAWER_2 = 2,

      /// <summary>
      /// Gets Status of Drawer 1
      /// </summary>
      STATUS_DRAWER_1 = 3,

      /// <summary>
      /// Gets Status of Drawer 2
      /// </summary>
      STATUS_DRAWER_2 = 4,

      /// <summary>
      /// Gets Status of Drawer 1 if running in console
      /// </summary>
      STATUS_DRAWER_1_SHOW = 5,

      /// <summary>
      /// Gets Status of Drawer 2 if running in console
      /// </summary>
      STATUS_DRAWER_2_SHOW = 6
    }

    /// <summary>
    /// Drawer status to return to calling program
    /// </summary>
    private enum ReturnErrorCode
    {
      /// <summary>
      /// Action was successfull
      /// </summary>
      SUCCESS = 0,

      /// <summary>
      /// Drawer is closed
      /// </summary>
      DRAWER_CLOSED = 0,

      /// <summary>
      /// Drawer is open
      /// </summary>
      DRAWER_OPEN = 1,

      /// <summary>
      /// No Arguments were passed in
      /// </summary>
      NO_ARGUMENTS = 2
    }

    private static void Initilize()
    {
      PortAccess.Initial_CashDrawer();
    }

    private static void OpenDrawer1()
    {
      // The open call numbers drawers from 0, so 0 means drawer 1. The status call in GetStatus1
      // uses 1 for the same drawer.
      PortAccess.fnPxCashDrawerOpen(0);
    }

    private static void OpenDrawer2()
    {
      // Index 1 here is drawer 2 for the open call.
      PortAccess.fnPxCashDrawerOpen(1);
    }

    private static bool GetStatus1()
    {
      bool result = false;
      // Main reports a true result from the library as closed and false as open.
      result = PortAccess.fnPxGetCashDrawerStatus(1);

      if (result)
        return true;
      else
        return false;
    }

    private static bool GetStatus2()
    {
      bool result = false;
      result = PortAccess.fnPxGetCashDrawerStatus(2);

      if (result)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Main start point for .Net console application
    /// </summary>
    /// <param name="args">
    /// The desired action<br></br>
    /// 1) Open Drawer 1<br></br>
    /// 2) Open Drawer 2<br></br>
    /// 3) Returns Drawer 1 status<br></br>
    /// 4) Returns Drawer 2 status<br></br>
    /// 5) Show Drawer 1 Status instead of return value.  Good for testing.<br></br>
    /// 6) Show Drawer 2 Status instead of return value.  Good for testing.<br></br>
    /// </param>
    /// <returns>0 Yes the drawer is Closed or Success. 1 = No the drawer is open. 2 = No Arguments were passed in.</returns>
    static int Main(string[] args)
    {
      // The value returned from Main becomes the process exit code the caller reads: 0 means
      // closed or success, 1 means open, 2 means no argument or a bad one.
      if (args.Length == 0)
      {
        // If none passed in, display the help
        Console.WriteLine("Version 1.0.3.5");
        Console.WriteLine("Works with dot net version 3.5 ");
        Console.WriteLine(" ");
        Console.WriteLine("PS3100Drawer [Function]");
        Console.WriteLine(" ");
        Console.WriteLine("Function Specifies desired operation");
        Console.WriteLine(" ");
        Console.WriteLine("1 = Open Drawer 1");
        Console.WriteLine("2 = Open Drawer 2");
        Console.WriteLine("3 = Get Drawer 1 Open Status");
        Console.WriteLine("4 = Get Drawer 2 Open Status");
        Console.WriteLine("5 = show Drawer 1 Open Status for testing only");
        Console.WriteLine("6 = show Drawer 2 Open Status for testing only");
        Console.WriteLine(" ");
        Console.WriteLine("Return values for get drawer status");
        Console.WriteLine(" ");
        Console.WriteLine("Drawer Closed Returns 0");
        Console.WriteLine("Drawer Open   Returns 1");

        // This blocks until a key is pressed. With redirected input, Console.ReadKey throws
        // instead.
        Console.ReadKey();
        return (int)ReturnErrorCode.NO_ARGUMENTS;
      }

      // Validate the argument
      // Is it a valid integer between 1 and 6
      int action = 0;
      // Only the first argument is read. Text that is not an integer, such as "a", or a number
      // outside 1 to 6, such as 7, shows the help and exits with 2.
      bool goodvalue = Int32.TryParse(args[0], out action);

      if (!goodvalue || action < 1 || action > 6)
      {
        Console.WriteLine("Version 1.0.3.5");
        Console.WriteLine("Works with dot net version 3.5 ");
        Console.WriteLine(" ");
        Console.WriteLine("PS3100Drawer [Function]");
        Console.WriteLine(" ");
        Console.WriteLine("Function Specifies desired operation");
        Console.WriteLine(" ");
        Console.WriteLine("1 = Open Drawer 1");
        Console.WriteLine("2 = Open Drawer 2");
        Console.WriteLine("3 = Get Drawer 1 Open Status");
        Console.WriteLine("4 = Get Drawer 2 Open Status");
        Console.WriteLine("5 = show Drawer 1 Open Status for testing only");
        Console.WriteLine("6 = show Drawer 2 Open Status for testing only");
        Console.WriteLine(" ");
        Console.WriteLine("Return values for get drawer status");
        Console.WriteLine(" ");
        Console.WriteLine("Drawer Closed Returns 0");
        Console.WriteLine("Drawer Open   Returns 1");

        Console.ReadKey();

        return (int)ReturnErrorCode.NO_ARGUMENTS;
      }

      // This runs only after the argument passes validation, so the help paths never call into
      // CashDrawer.dll.
      Initilize();

      switch (action)
      {
        case (int)Action.OPEN_DRAWER_1:
          {
            OpenDrawer1();

            // Exit 0 here means the open was issued. It shares its value with DRAWER_CLOSED.
            return (int)ReturnErrorCode.SUCCESS;
          }

        case (int)Action.OPEN_DRAWER_2:
          {
            OpenDrawer2();

            return (int)ReturnErrorCode.SUCCESS;
          }

        case (int)Action.STATUS_DRAWER_1:
          {
            // A true status gives exit 0 (closed); false gives exit 1 (open).
            if (GetStatus1())
              return (int)ReturnErrorCode.DRAWER_CLOSED;
            else
              return (int)ReturnErrorCode.DRAWER_OPEN;

          } // end case 3:

        case (int)Action.STATUS_DRAWER_2:
          {
            if (GetStatus2())
              return (int)ReturnErrorCode.DRAWER_CLOSED;
            else
              return (int)ReturnErrorCode.DRAWER_OPEN;

          } // end case 4:

        // Same mapping as case 3, but it also prints the state and waits for a key before
        // returning the code.
        case (int)Action.STATUS_DRAWER_1_SHOW:
          {
            if (GetStatus1())
            {
              Console.WriteLine("Drawer 1 is Closed");
              Console.ReadKey();
              return (int)ReturnErrorCode.DRAWER_CLOSED;
            }
            else
            {
              Console.WriteLine("Drawer 1 is Open");
              Console.ReadKey();
              return (int)ReturnErrorCode.DRAWER_OPEN;

            }
          } // end case 5:

        case (int)Action.STATUS_DRAWER_2_SHOW:
          {
            if (GetStatus2())
            {
              Console.WriteLine("Drawer 2 is Closed");
              Console.ReadKey();
              return (int)ReturnErrorCode.DRAWER_CLOSED;
            }
            else
            {
              Console.WriteLine("Drawer 2 is Open");
              Console.ReadKey();
              return (int)ReturnErrorCode.DRAWER_OPEN;
            }
          } // end case 6:
      } // End switch

      // Did not match any cases
      return (int)ReturnErrorCode.NO_ARGUMENTS;


    } // End Main        
  } // End class
} // End namespace
