/*
 * Drives an appointments screen with an upcoming tab and a past tab. Switching tabs recolours the
 * two tab buttons and asks AppointmentsService for the matching list with a numeric mode: 1 and 2
 * for non-agents, 3 and 4 for agents. Each list passes through the AppointmentList setter, which
 * converts its times to local time and formats a display date; on the upcoming tab it also stores
 * the appointment count. Items are then tagged "delete" or "readmore", and that tag decides
 * whether cancelling is allowed. Selecting an item opens a call-or-text popup, and editing opens a
 * prefilled appointment screen.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Xamarin.Forms;

using RenmeTo.Helpers;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.Popups;
using RenmeTo.Popup;

using PushNotification.Plugin;
using RenmeTo.ViewModels.Popup;

namespace RenmeTo.ViewModels.Appointments
{
	public class AppointmentsViewModel : BaseViewModel
	{
		/// <summary>
		/// These starting colours match the upcoming-selected state set in RefreshAppointment and
		/// FindProperty: upcoming gets Color4 behind Color5, and past gets the inverse.
		/// </summary>
		Color _UpcomingButtonBackground { get; set; } = Color.FromHex(Keys.Color4);
		Color _UpcomigButtonForeground { get; set; } = Color.FromHex(Keys.Color5);
		Color _PastButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
		Color _PastButtonForeground { get; set; } = Color.FromHex(Keys.Color4);
		/// <summary>
		/// Holds "upcoming" or "past". The AppointmentList setter reads it, so it has to be set
		/// before a new list is assigned.
		/// </summary>
		string _CurrentTab { get; set; } = "upcoming";

		public AppointmentsViewModel()
		{
			AppointmentList = new ObservableCollection<AppointmentModel>();
		}

		ObservableCollection<AppointmentModel> _AppointmentList { get; set; }



		public ObservableCollection<AppointmentModel> AppointmentList
		{
			get { return _AppointmentList; }
			// Changes the incoming items in place. ToLocalTime gives a Local-kind DateTime and
			// leaves Local values unchanged, so assigning the same items again does not shift
			// their times a second time. A null value skips both the conversion and the count
			// update.
			set
			{
				if (value != null)
				{
					foreach (var item in value)
					{
						item.AppointmentOn = item.AppointmentOn.ToLocalTime();
						item.AppointmentTime = item.AppointmentTime.ToLocalTime();
						// The date is shown as a three-letter month, a two-digit day and a
						// four-digit year, all in upper case.
						item.StrAppointmentDate = item.AppointmentOn.ToString("MMM dd, yyyy").ToUpper();
					}

					// Only the upcoming list updates the stored total, so loading the past tab
					// never overwrites it. An empty upcoming list sets the total to 0.
					if (CurrentTab == "upcoming")
					{
						int count = value.Count;
						Settings.TotalAppointments = count;
						AppointmentCount = count;
					}
				}

				_AppointmentList = value;
				SetPropertyChanged(nameof(AppointmentList));
			}
		}

		public Color UpcomingButtonBackground
		{
			get { return _UpcomingButtonBackground; }
			set
			{
				_UpcomingButtonBackground = value;
				SetPropertyChanged("UpcomingButtonBackground");
			}
		}

		public Color UpcomigButtonForeground
		{
			get { return _UpcomigButtonForeground; }
			set
			{
				_UpcomigButtonForeground = value;
				SetPropertyChanged("UpcomigButtonForeground");
			}
		}

		public Color PastButtonBackground
		{
			get { return _PastButtonBackground; }
			set
			{
				_PastButtonBackground = value;
				SetPropertyChanged("PastButtonBackground");
			}
		}

		public Color PastButtonForeground
		{
			get { return _PastButtonForeground; }
			set
			{
				_PastButtonForeground = value;
				SetPropertyChanged("PastButtonForeground");
			}
		}


		ToursModel _toursModel { get; set; }

		public ToursModel toursModel
		{
			get { return _toursModel; }
			set
			{
				_toursModel = value;
				SetPropertyChanged(nameof(ToursModel));
			}
		}

		public bool _FieldVisibility { get; set; }

		public bool FieldVisibility
		{
			get { return _FieldVisibility; }
			set
			{
				_FieldVisibility = value;
				SetPropertyChanged(nameof(FieldVisibility));
			}
		}

		public string CurrentTab
		{
			get { return _CurrentTab; }
			set
			{
				_CurrentTab = value;
				SetPropertyChanged(nameof(CurrentTab));
			}
		}

		/// <summary>
		/// Unlike FindProperty, this always resets to the upcoming tab and reloads, even when that
		/// tab is already showing.
		/// </summary>
		public void RefreshAppointment()
		{
			
			CurrentTab = "upcoming";
			UpcomingButtonBackground = Color.FromHex(Keys.Color4);
			UpcomigButtonForeground = Color.FromHex(Keys.Color5);
			PastButtonBackground = Color.FromHex(Keys.Color5);
			PastButtonForeground = Color.FromHex(Keys.Color4);

			if (App.UserType == Keys.userTypeAgent)
				Call_AppointmentsService(3);
			else
				Call_AppointmentsService(1);
		}

		public ICommand FindPropertyCommand
		{
			get { return new Command<string>(FindProperty); }
		}

		/// <summary>
		/// A command equal to the current tab does nothing, so tapping the active tab again does
		/// not fetch again. Any command other than "upcoming" or "past" is ignored.
		/// </summary>
		public void FindProperty(string command)
		{
			if (!CurrentTab.Equals(command))
			{
				if (command.Equals("upcoming"))
				{
					CurrentTab = "upcoming";
					UpcomingButtonBackground = Color.FromHex(Keys.Color4);
					UpcomigButtonForeground = Color.FromHex(Keys.Color5);
					PastButtonBackground = Color.FromHex(Keys.Color5);
					PastButtonForeground = Color.FromHex(Keys.Color4);
					if (App.UserType == Keys.userTypeAgent)
						Call_AppointmentsService(3);
					else
						Call_AppointmentsService(1);
				}
				else if (command.Equals("past"))
				{
					CurrentTab = "past";
					UpcomingButtonBackground = Color.FromHex(Keys.Color5);
					UpcomigButtonForeground = Color.FromHex(Keys.Color4);
					PastButtonBackground = Color.FromHex(Keys.Color4);
					PastButtonForeground = Color.FromHex(Keys.Color5);
					if (App.UserType == Keys.userTypeAgent)
						Call_AppointmentsService(4);
					else
						Call_AppointmentsService(2);
				}
			}
		}

		public ICommand CancelAppointment_ClickCommand
		{
			get { return new Command<AppointmentModel>(CancelAppointment_Click); }
		}

		/// <summary>
		/// Only items tagged "delete" get past this point, which limits cancelling to upcoming
		/// lists. A missing user id or appointment id also stops it silently.
		/// </summary>
		private async void CancelAppointment_Click(AppointmentModel appointment)
		{
			try
			{
				if (appointment.ActionImage != "delete")
					return;

				if (string.IsNullOrEmpty(Settings.UserId) || string.IsNullOrEmpty(appointment.AppointmentId))
					return;

				var cPopup = new Popups.ConfirmAlertPopupView(false);
				var confirmPopupViewModel = new ConfirmPopupViewModel();
				confirmPopupViewModel.Title = "Are You sure?";
				confirmPopupViewModel.LeftButtonName = Keys.NoCapsText;
				confirmPopupViewModel.RightButtonName = Keys.YesCapsText;
				confirmPopupViewModel.Message = "You want to cancel this appointment.";
				cPopup.BindingContext = confirmPopupViewModel;

				await ShowPopup(cPopup, false, true);
				// The handler is attached after the popup is awaited. It acts only when the popup
				// reports false, and it closes the popup first in every case.
				confirmPopupViewModel.ConfirmResult = async (sender, e) =>
				{
					await ClosePopup();
					if (!e)
					{
						if (!App.IsNetworkRechable)
						{
							AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
							return;
						}

						AppointmentsResultModel resultModel = null;

						ProgressViewModel.ShowAlert("");

						AppointmentsInputModel appointmentsModel = new AppointmentsInputModel();
						appointmentsModel.UserID = appointment.UserId;
						appointmentsModel.TourID = appointment.TourId;
						appointmentsModel.AgentID = appointment.UserAgentId;
						appointmentsModel.Status = appointment.Status;
						appointmentsModel.AppointmentID = appointment.AppointmentId;
						// Sends Mode 3 together with the item's user, tour, agent, status and
						// appointment ids. The user type is sent alongside as the Agent or Other
						// enum value.
						appointmentsModel.Mode = 3;
						appointmentsModel.AppointmentTime = Utility.ConvertDateTo24HRString(appointment.AppointmentTime);
						// Rebuilds a single UTC timestamp: the date comes from AppointmentOn and
						// the hour and minute from AppointmentTime, with seconds set to zero. For
						// example, a time of 14:30:45 on day D becomes D 14:30:00, which
						// ToUniversalTime treats as local time (Unspecified kind) and converts
						// back to UTC, undoing the setter's conversion.
						appointmentsModel.AppointmentOn = new DateTime(appointment.AppointmentOn.Year, appointment.AppointmentOn.Month, appointment.AppointmentOn.Day, appointment.AppointmentTime.Hour, appointment.AppointmentTime.Minute, 0).ToUniversalTime();

						if (App.UserType == Keys.userTypeAgent)
							appointmentsModel.UserTypeId = (int)Models.Users.UserType.Agent;
						else
							appointmentsModel.UserTypeId = (int)Models.Users.UserType.Other;

						resultModel = await AppointmentsService.InsertUpdateDeleteAppointments(appointmentsModel);

						if(resultModel != null)
						{
							if(resultModel.Result)
							{
								await ClosePopup();
								// Only items from an upcoming list reach this point, so recounting
								// after the removal keeps the stored total in line with the
								// upcoming tab.
								AppointmentList.Remove(appointment);
								int count = AppointmentList.Count;
								Settings.TotalAppointments = count;
								AppointmentCount = count;
							}
							else
							{
								await ClosePopup();
								AlertPopupViewModel.Alert(resultModel.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
							}
						}
						else
							await ClosePopup();

						resultModel = null;
					}

				};
			}
			catch (Exception ex)
			{
				await ClosePopup();
			}
		}

		/// <summary>
		/// Agents are queried by AgentID and everyone else by UserID. The other id is sent as null.
		/// </summary>
		public async void Call_AppointmentsService(int mode)
		{
			try
			{
				if (!App.IsNetworkRechable)
				{
					AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
					return;
				}

				AppointmentsResultModel resultModel = null;

				ProgressViewModel.ShowAlert("");

				ListUpcomingPastAppointmentsInputModel appointmentsModel = new ListUpcomingPastAppointmentsInputModel();
				appointmentsModel.Mode = mode;

				if (App.UserType == Keys.userTypeAgent)
				{
					appointmentsModel.AgentID = Settings.UserId;
					appointmentsModel.UserID = null;
				}
				else
				{
					appointmentsModel.AgentID = null;
					appointmentsModel.UserID = Settings.UserId;
				}

				resultModel = await AppointmentsService.ListUpcomingPastAppointmentsService(appointmentsModel);

				if(resultModel != null)
				{
					// Clearing the list first raises a change even when the replacement fails or
					// is empty. Because the value is null, the setter skips its conversion and
					// count update.
					AppointmentList = null;
					if(resultModel.Result)
					{
						await ClosePopup();
						if (resultModel.Data != null && resultModel.Data.Count > 0)
						{
							// Assigning through the property runs the setter, so times are
							// converted and the count updated before the tags below are applied.
							AppointmentList = resultModel.Data;

							// Modes 1 and 3 are the upcoming lists and get the "delete" tag. Only
							// mode 1, the non-agent upcoming list, is marked editable. All is used
							// only to visit every item: its lambda always returns true, so it
							// never stops early.
							if (mode == 1 || mode == 3)
							{
								if (mode == 1)
									AppointmentList.All(a => { a.isEditable = true; return true; });
								AppointmentList.All(a => { a.ActionImage = "delete"; return true; });
							}
							else
							{
								AppointmentList.All(a => { a.ActionImage = "readmore"; return true; });
							}
						}
						else
							AppointmentList = new ObservableCollection<AppointmentModel>();
					}
					else
					{
						// A negative RecordCount shows the server's message. Otherwise a failed
						// result can still carry records, and those are shown when GetRecords is
						// set and Data is not empty.
						if(resultModel.RecordCount < 0)
						{
							await ClosePopup();
							AlertPopupViewModel.Alert(resultModel.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
						}
						else
						{
							await ClosePopup();
							if (resultModel.GetRecords && resultModel.Data.Count > 0)
							{
								AppointmentList = resultModel.Data;

								if (mode == 1 || mode == 3)
								{
									if(mode == 1)
										AppointmentList.All(a => { a.isEditable = true; return true; });
									AppointmentList.All(a => { a.ActionImage = "delete"; return true; });
								}
								else
								{
									AppointmentList.All(a => { a.ActionImage = "readmore"; return true; });
								}
							}
							else
								AppointmentList = new ObservableCollection<AppointmentModel>();
						}
					}
				}
				else
					await ClosePopup();

				resultModel = null;
			}
			catch(Exception ex)
			{
				await ClosePopup();
			}
		}

		public ICommand SelectAppointments_ClickCommand
		{
			get { return new Command<AppointmentModel>(SelectAppointments_Click); }
		}

		private void SelectAppointments_Click(AppointmentModel appointmentsModel)
		{
			ShowCallorTextPopup(appointmentsModel);
		}

		public ICommand btnEditAppointments_ClickCommand
		{
			get { return new Command<AppointmentModel>(btnEditAppointments_Click); }
		}

		/// <summary>
		/// Prefills the edit screen with the item's local date, its time of day and the
		/// appointment, agent and tour ids. Extra fields are hidden, and the page is pushed without
		/// animation.
		/// </summary>
		private async void btnEditAppointments_Click(AppointmentModel appointmentsModel)
		{
			try
			{
				var policy = new SetAnAppointmentViewModel();
				var page = new Views.Appointments.SetAnAppointmentScreen();

				policy.date = appointmentsModel.AppointmentOn;
				policy.Time = appointmentsModel.AppointmentTime.TimeOfDay;
				policy.AppointmentID = appointmentsModel.AppointmentId;
				policy.AgentID = appointmentsModel.UserAgentId;
				policy.TourID = appointmentsModel.TourId;
				policy.ScreenTitle = Keys.titleEditAnAppointment;
				policy.FieldVisibility = false;
				page.BindingContext = policy;

				await App.Current.MainPage.Navigation.PushAsync(page, false);
			}
			catch (Exception ex)
			{
				await ClosePopup();
			}
		}

		/// <summary>
		/// The popup's button labels are "CALL" and "TEXT". Its result string is uppercased before
		/// the switch, so either case matches. A null item leaves the name, email, photo and phone
		/// fields unset.
		/// </summary>
		private async void ShowCallorTextPopup(AppointmentModel appointmentsModel)
		{
			var cPopup = new CallorTextAgentPopupView();
			var callorTextVM = new CallorTextAgentPopupViewModel();
			callorTextVM.CallAgentorLender = "CALL";
			callorTextVM.TextAgentorLender = "TEXT";

			if(appointmentsModel != null)
			{
				callorTextVM.AgentPic = appointmentsModel.UserImageFilePath;
				callorTextVM.AgentName = "NAME : " + appointmentsModel.FullName;
				callorTextVM.AgentAddress = "EMAIL : " + appointmentsModel.UserEmail;
				callorTextVM.AgentPhone = appointmentsModel.UserMobile;
			}

			cPopup.BindingContext = callorTextVM;

			await ShowPopup(cPopup, false, true);
			callorTextVM.ConfirmResult = async (sender, e) =>
			{
				await ClosePopup();

				switch (e.ToUpper())
				{
					case "CALL":
						try
						{
							// Any exception thrown while dialling is swallowed, so a failed call
							// attempt does nothing visible.
							DependencyService.Get<IApp>().Dial(callorTextVM.AgentPhone);
						}
						catch (Exception ex)
						{
						}

						break;
					case "TEXT":
						SendSMSToAgent(callorTextVM.AgentPhone, appointmentsModel.Address);
						break;
				}

			};
		}
	}
}
