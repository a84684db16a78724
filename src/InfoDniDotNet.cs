/*
 * Holds eight integer counters behind the IInfoDni interface, each a virtual property over its own
 * private field. The setters store any value, negative included, without checks. Clear returns
 * every counter to zero.
 */
using Sage.PL.Payroll.Interfaces.Business;

public class InfoDniDotNet :
	Sage.PL.Payroll.Interfaces.Business.IInfoDni
{

  /// <summary>
  /// Virtual, so a subclass can change how any counter is read or stored.
  /// </summary>
  public virtual int Robocze {
    get {
      return robocze;
    }
    set {
  robocze = value;
    }
  }
	private int robocze;
  public virtual int RoboczeBezNieob {
    get {
      return roboczeBezNieob;
    }
    set {
  roboczeBezNieob = value;
    }
  }
	private int roboczeBezNieob;
  public virtual int Nieobecnosci {
    get {
      return nieobecnosci;
    }
    set {
  nieobecnosci = value;
    }
  }
	private int nieobecnosci;
  public virtual int Wolne {
    get {
      return wolne;
    }
    set {
  wolne = value;
    }
  }
	private int wolne;
  public virtual int WolneBezNieob {
    get {
      return wolneBezNieob;
    }
    set {
  wolneBezNieob = value;
    }
  }
	private int wolneBezNieob;
  public virtual int WolneOrazNieob {
    get {
      return wolneOrazNieob;
    }
    set {
  wolneOrazNieob = value;
    }
  }
	private int wolneOrazNieob;
  public virtual int PracaWSwieta {
    get {
      return pracaWSwieta;
    }
    set {
  pracaWSwieta = value;
    }
  }
	private int pracaWSwieta;
  public virtual int Status {
    get {
      return status;
    }
    set {
  status = value;
    }
  }
	private int status;
  /// <summary>
  /// Resets through the properties rather than the fields, so an overriding setter also runs during
  /// the reset.
  /// </summary>
  public virtual int Clear() {
    this.Robocze = 0 ;
    this.RoboczeBezNieob = 0 ;
    this.Nieobecnosci = 0 ;
    this.Wolne = 0 ;
    this.WolneBezNieob = 0 ;
    this.WolneOrazNieob = 0 ;
    this.PracaWSwieta = 0 ;
    this.Status = 0 ;
    // Clear has no failure path, so it always returns 1.
    return 1;
  }

}
